/*
 * Translates between domain IItem models and stored ItemEntity records on top of the generic CRUD
 * repository. Writes convert the model with ItemEntity.FromModel and then hand off to the base
 * class. Reads query the base class first and map each returned entity back with ToModel.
 */
using ProjectGimli.Abstractions.Items.DTOs.Queries;
using ProjectGimli.Abstractions.Items.Models;
using ProjectGimli.Impl.Items.Repositories;
using ProjectGimli.XAdapter.Items.DTOs.Queries;
using ProjectGimli.XAdapter.Items.Entities;
using Melrinix.X.Common.Infrastructure.Data;
using Melrinix.X.Common.Infrastructure.EFCoreAdapter.Repositories;

namespace ProjectGimli.XAdapter.EFCore.Items.Repositories
{
    public class ItemRepository : CRUDRepository<ItemEntity, Guid>, IItemRepository
    {
        public ItemRepository(IDataAccessor dataAccesor) : base(dataAccesor)
        {
            
        }

        public Task AddAsync(IItem item)
        {
            var entity = ItemEntity.FromModel(item);
            return base.AddAsync(entity);
        }

        public Task UpdateAsync(IItem item)
        {
            var entity = ItemEntity.FromModel(item);
            return base.UpdateAsync(entity);
        }

        public async Task<IItem[]> GetAsync(IGetItemsQuery getItemsQuery)
        {
            // Only the adapter's own GetItemsQuery is accepted; any other IGetItemsQuery
            // implementation, or null, throws ArgumentException.
            var query = getItemsQuery as GetItemsQuery
                ?? throw new ArgumentException("Invalid query type", nameof(getItemsQuery));
            var result = await base.GetAsync(query);
            // A null or empty result becomes an empty array, so callers never get null here.
            if (result == null || !result.Any())
                return Array.Empty<IItem>();    
            return result.Select(e => e.ToModel()).ToArray();
        }

        Task<IItem> IItemRepository.FindAsync(Guid id)
        {
            async Task<IItem> Find()
            {
                // This binds to the inherited FindAsync, because the explicit interface member
                // cannot be called by its simple name, so there is no recursion.
                var entity = await FindAsync(id);
                // An unknown id yields null rather than an exception.
                if (entity is null)
                    return null;
                return entity.ToModel();
            }

            return Find();
        }

    }
}

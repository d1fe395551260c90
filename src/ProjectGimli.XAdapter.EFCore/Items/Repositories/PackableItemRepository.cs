/*
 * Stores packable items and their packages through a data accessor, keeping each package as its
 * own entity linked to the item by id. Add and update stage the package rows first, then hand the
 * item entity to the base CRUD repository. Reads load the items first, then fetch their
 * non-deleted packages and attach them when mapping back to models.
 */
using Microsoft.EntityFrameworkCore;
using Melrinix.X.Common.Infrastructure.Data;
using Melrinix.X.Common.Infrastructure.EFCoreAdapter.Repositories;
using ProjectGimli.Abstractions.Items.DTOs.Queries;
using ProjectGimli.Abstractions.Items.Models;
using ProjectGimli.Impl.Items.Repositories;
using ProjectGimli.XAdapter.Items.DTOs.Queries;
using ProjectGimli.XAdapter.Items.Entities;

namespace ProjectGimli.XAdapter.EFCore.Items.Repositories;

public class PackableItemRepository : CRUDRepository<PackableItemEntity, Guid>, IPackableItemRepository
{
	public PackableItemRepository(IDataAccessor dataAccesor) : base(dataAccesor) {
	}


	public Task AddAsync(IPackableItem item) {
		var entity = PackableItemEntity.FromModel(item);

		// The query is lazy, so the package entities are built only when AddRange enumerates it.
		var packages = item.Packages.Select(x => PackageEntity.FromModel(x, item.Id));

		DataAccessor.GetDataQuery<PackageEntity, Guid>().AddRange(packages);

		return base.AddAsync(entity);
	}

	public async Task UpdateAsync(IPackableItem item) {
		var entity = PackableItemEntity.FromModel(item);

		var packages = item.Packages.Select(x => PackageEntity.FromModel(x, item.Id));

		var ids = packages.Select(x => x.Id).ToArray();

		// A single query finds which of the item's package ids are already stored, so each package
		// can be updated or added.
		var existingIds = (await DataAccessor
		   .GetDataQuery<PackageEntity, Guid>()
		   .Where(x => ids.Contains(x.Id))
		   .Select(x => x.Id)
		   .ToArrayAsync())
		  .ToHashSet();

		// for each package id if not exists will be added otherwise updated
		foreach (var package in item.Packages) {
			// For example, with packages A and B where only A is stored, A is updated and B is
			// added.
			if (existingIds.Contains(package.Id)) {
				DataAccessor.GetDataQuery<PackageEntity, Guid>().Update(
					PackageEntity.FromModel(package, item.Id)
				);
			} else {
				DataAccessor.GetDataQuery<PackageEntity, Guid>().Add(
					PackageEntity.FromModel(package, item.Id)
				);
			}
		}

		await base.UpdateAsync(entity);
	}

	public async Task<IPackableItem[]> GetAsync(IGetPackableItemsQuery getItemsQuery) {
		// Any other implementation of the query interface throws.
		if (getItemsQuery is not GetPackableItemsQuery query) {
			throw new ArgumentException("Invalid query type", nameof(getItemsQuery));
		}

		var entities = await base.GetAsync(query);

		if (entities == null || !entities.Any()) {
			return Array.Empty<IPackableItem>();
		}

		var itemIds = entities.Select(e => e.Id).ToArray();

		var packagesArray = await DataAccessor.GetDataQuery<PackageEntity, Guid>()
								 .Where(x => itemIds.Contains(x.ItemId))
								 .Where(x => !x.IsDeleted)
								 .ToArrayAsync();

		// Packages are grouped by item id so each item can look up its own; an item without
		// packages gets an empty array.
		var packages = packagesArray
			 .GroupBy(x => x.ItemId)
			 .ToDictionary(
				x => x.Key,
				x => x.ToArray()
			 );

		return entities.Select(
							e =>
								e.ToModel(packages.GetValueOrDefault(e.Id, Array.Empty<PackageEntity>()))
						)
					   .ToArray();
	}

	/// <summary>
	/// This is an explicit interface implementation, so it is reachable only through the interface;
	/// a missing item returns null and skips the package query.
	/// </summary>
	async Task<IPackableItem?> IPackableItemRepository.FindAsync(Guid id) {
		var entity = await base.FindAsync(id);
		if (entity == null) {
			return null;
		}

		var packages = await DataAccessor.GetDataQuery<PackageEntity, Guid>()
								 .Where(x => x.ItemId == id)
								 .Where(x => !x.IsDeleted)
								 .ToArrayAsync();

		return entity.ToModel(packages);
	}
}

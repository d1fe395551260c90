/*
 * Records bookkeeping transactions through a data accessor, keeps per-warehouse stock quantities
 * in step with them, and reads transactions back with their entries. Adding converts the
 * transaction and its entries to entities. It then loads the countable items and packages whose
 * ids match the entries' principle ids, adds each entry's signed amount to the matching warehouse
 * quantity, and hands the updated items and new entries to the accessor. Reading gets transactions
 * from the base query, loads all their entries in one query and groups them by transaction id to
 * rebuild each model.
 */
using Melrinix.X.Common.Infrastructure.Data;
using Melrinix.X.Common.Infrastructure.EFCoreAdapter.Repositories;
using ProjectGimli.Abstractions.Bookkeeping.DTOs;
using ProjectGimli.Abstractions.Bookkeeping.Models;
using ProjectGimli.Impl.Repositories;
using ProjectGimli.XAdapter.Bookkeeping.DTOs;
using ProjectGimli.XAdapter.Bookkeeping.Entities;
using ProjectGimli.XAdapter.Items.Entities;
using Microsoft.EntityFrameworkCore;

namespace ProjectGimli.XAdapter.EFCore.Bookkeeping.Repositories;

public class TransactionRepository : CRRepository<TransactionEntity, Guid>, ITransactionRepository
{
    public TransactionRepository(IDataAccessor dataAccessor) : base(dataAccessor)
    {
    }

    public void Add(ITransaction transaction)
    {
        var transactionEntity = TransactionEntity.FromModel(transaction);
        // Each entry entity carries the new transaction entity's id, so the transaction entity
        // must be built first.
        var entryEntities = transaction.Entries.Select(x => EntryEntity.FromModel(x, transactionEntity.Id));

        base.Add(transactionEntity);

        var principleIds = entryEntities.Select(x => x.PrincipleId).ToArray();
        // Only items whose id appears among the entries' principle ids are loaded, keyed by id so
        // each entry can look its item up directly.
        var countableItems = this.DataAccessor.GetDataQuery<CountableItemEntity, Guid>().Where(x => principleIds.Contains(x.Id)).ToDictionary(x => x.Id);
        var packages = this.DataAccessor.GetDataQuery<PackageEntity, Guid>().Where(x => principleIds.Contains(x.Id)).ToDictionary(x => x.Id);

        foreach (var entry in entryEntities)
        {
            // A countable item with the principle id is used in preference to a package; when
            // neither exists the entry changes no stock.
            var quantities = countableItems.GetValueOrDefault(entry.PrincipleId)?.QuantityPerWarehouse
                ?? packages.GetValueOrDefault(entry.PrincipleId)?.QuantityPerWarehouse;

            // The cast of Type gives the sign and scale. For example, if (int)entry.Type is -1, an
            // entry of 5 against a stored 12 leaves 7. A warehouse with no stored value starts
            // from 0.
            if (quantities != null)
                quantities[entry.WarehouseId] = quantities.GetValueOrDefault(entry.WarehouseId) + entry.Amount * (int)entry.Type;
        }

        // Every loaded item is passed on for update, whether or not an entry changed it.
        this.DataAccessor.GetDataQuery<CountableItemEntity, Guid>().UpdateRange(countableItems.Values);
        this.DataAccessor.GetDataQuery<PackageEntity, Guid>().UpdateRange(packages.Values);
        this.DataAccessor.GetDataQuery<EntryEntity, Guid>().AddRange(entryEntities);
    }

    public async Task AddAsync(ITransaction transaction)
    {
        var transactionEntity = TransactionEntity.FromModel(transaction);

        var entryEntities = transaction.Entries.Select(x => EntryEntity.FromModel(x, transactionEntity.Id));

        await base.AddAsync(transactionEntity);

        var principleIds = entryEntities.Select(x => x.PrincipleId).ToArray();

        var countableItems = (await this.DataAccessor
            .GetDataQuery<CountableItemEntity, Guid>()
            .Where(x => principleIds.Contains(x.Id))
            .ToArrayAsync())
            .ToDictionary(x => x.Id, x => x);

        var packages = (await this.DataAccessor
            .GetDataQuery<PackageEntity, Guid>()
            .Where(x => principleIds.Contains(x.Id))
            .ToArrayAsync())
            .ToDictionary(x => x.Id, x => x);

        foreach (var entry in entryEntities)
        {
            // The signed change is the same as in the synchronous Add: amount times the integer
            // value of the entry type.
            decimal quantity = entry.Amount * (int)entry.Type;

            // The countable item is checked first, and continue skips the package lookup, keeping
            // the same precedence as Add.
            if (countableItems.TryGetValue(entry.PrincipleId, out var countableItem))
            {
                // The warehouse key is seeded with 0 so the += below has a value to add to.
                if (!countableItem.QuantityPerWarehouse.ContainsKey(entry.WarehouseId))
                    countableItem.QuantityPerWarehouse.Add(entry.WarehouseId, 0);

                countableItem.QuantityPerWarehouse[entry.WarehouseId] += quantity;

                continue;
            }

            if (packages.TryGetValue(entry.PrincipleId, out var package))
            {
                if (!package.QuantityPerWarehouse.ContainsKey(entry.WarehouseId))
                    package.QuantityPerWarehouse.Add(entry.WarehouseId, 0);

                package.QuantityPerWarehouse[entry.WarehouseId] += quantity;
            }
        }

        await this.DataAccessor.GetDataQuery<CountableItemEntity, Guid>().UpdateRangeAsync(countableItems.Values);
        await this.DataAccessor.GetDataQuery<PackageEntity, Guid>().UpdateRangeAsync(packages.Values);
        await this.DataAccessor.GetDataQuery<EntryEntity, Guid>().AddRangeAsync(entryEntities);
    }

    public ITransaction[] Get(IGetTransactionsQuery query)
    {
        // Only the concrete GetTransactionsQuery is handled; any other implementation throws.
        if (query is not GetTransactionsQuery gtq)
        {
            throw new NotImplementedException();
        }

        var transactions = base.Get(gtq);

        // Returning early avoids an entry query with an empty id list.
        if (!transactions.Any())
        {
            return Array.Empty<ITransaction>();
        }

        var transactionIds = transactions.Select(x => x.Id);

        // All entries are fetched in one query. AsEnumerable makes the grouping run in memory
        // rather than in the database.
        var entries = this.DataAccessor.GetDataQuery<EntryEntity, Guid>()
            .Where(x => transactionIds.Contains(x.TransactionId))
            .AsEnumerable()
            .GroupBy(x => x.TransactionId)
            .ToDictionary(x => x.Key, x => x.ToArray());

        // Every returned transaction must have at least one entry, otherwise the indexer throws
        // KeyNotFoundException.
        return transactions.Select(x => x.ToModel(entries[x.Id])).ToArray();
    }

    public async Task<ITransaction[]> GetAsync(IGetTransactionsQuery query)
    {
        if (query is not GetTransactionsQuery gtq)
        {
            throw new NotImplementedException();
        }

        var transactions = await base.GetAsync(gtq);

        if (!transactions.Any())
        {
            return Array.Empty<ITransaction>();
        }

        var transactionIds = transactions.Select(x => x.Id);

        var entriesArray = await this.DataAccessor.GetDataQuery<EntryEntity, Guid>()
            .Where(x => transactionIds.Contains(x.TransactionId))
            .ToArrayAsync();

        // Grouping happens in memory after the asynchronous load, matching Get.
        var entries = entriesArray.GroupBy(x => x.TransactionId)
            .ToDictionary(x => x.Key, x => x.ToArray());

        return transactions.Select(x => x.ToModel(entries[x.Id])).ToArray();
    }

    public Task<int> SaveChangesAsync(CancellationToken cancellationToken = default) => base.SaveChangesAsync();
}

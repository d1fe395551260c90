/*
 * Exercises the bookkeeping repositories against the shared test database. Each test runs in its
 * own scope under DatabaseTest's fresh BusinessId, which the Transaction helper puts on every
 * transaction it builds. The tests cover how posted entries change stored quantities, how
 * transactions are read back with their entries in CreatedAt order, and how the journal finds
 * entries by principle and by transaction.
 */
using ProjectGimli.Abstractions.Bookkeeping.Models;
using ProjectGimli.Impl.Bookkeeping.Models;
using ProjectGimli.Impl.Items.Models;
using ProjectGimli.Impl.Items.Repositories;
using ProjectGimli.Impl.Repositories;
using ProjectGimli.XAdapter.Bookkeeping.DTOs;

namespace ProjectGimli.XAdapter.EFCore.Tests;

public class BookkeepingTests : DatabaseTest
{
    [Fact]
    public async Task PostingATransactionMovesQuantitiesBetweenWarehouses()
    {
        var transactions = Get<ITransactionRepository>();
        // The warehouse Ids are bare random Guids; no warehouse rows are created for them.
        var from = Guid.NewGuid();
        var to = Guid.NewGuid();
        // The bolt starts with 10 in from; the box package starts with no quantities at all.
        var bolt = new CountableItem { BusinessId = BusinessId, QuantityPerWarehouse = { [from] = 10 } };
        var box = new Package();
        var crate = new PackableItem { BusinessId = BusinessId, Packages = [box] };
        await Get<ICountableItemRepository>().AddAsync(bolt);
        await Get<IPackableItemRepository>().AddAsync(crate);
        await transactions.SaveChangesAsync();

        // Worked numbers: crediting 4 from from leaves 10 - 4 = 6, debiting 4 into to gives 4, and
        // debiting 2 of the box package into to gives 2.
        await transactions.AddAsync(Transaction(
            new Entry { PrincipleId = bolt.Id, WarehouseId = from, Amount = 4, Type = EntryType.Credit },
            new Entry { PrincipleId = bolt.Id, WarehouseId = to, Amount = 4, Type = EntryType.Debit },
            new Entry { PrincipleId = box.Id, WarehouseId = to, Amount = 2, Type = EntryType.Debit }));
        await transactions.SaveChangesAsync();
        // Uses the synchronous Add. The single credit of 1 then leaves 6 - 1 = 5 in from, hence
        // the expected (5, 4, 2).
        transactions.Add(Transaction(new Entry { PrincipleId = bolt.Id, WarehouseId = from, Amount = 1, Type = EntryType.Credit }));
        await transactions.SaveChangesAsync();

        // Fresh copies are read from the store; the in-memory bolt and box objects are not what
        // gets checked.
        var bolts = (await Get<ICountableItemRepository>().FindAsync(bolt.Id))!.QuantityPerWarehouse;
        var boxes = (await Get<IPackableItemRepository>().FindAsync(crate.Id))!.Packages.Single().QuantityPerWarehouse;
        Assert.Equal((5m, 4m, 2m), (bolts[from], bolts[to], boxes[to]));
    }

    [Fact]
    public async Task TransactionsAreReadWithTheirEntries()
    {
        var transactions = Get<ITransactionRepository>();
        // first is backdated by a minute so that ordering by CreatedAt puts it ahead of second
        // even when both are built in the same instant.
        var first = Transaction(new Entry { Amount = 1, Type = EntryType.Debit });
        first.CreatedAt = first.CreatedAt.AddMinutes(-1);
        var second = Transaction(new Entry { Amount = 2, Type = EntryType.Credit });
        // Add and AddAsync are mixed before one shared save.
        transactions.Add(first);
        await transactions.AddAsync(second);
        await transactions.SaveChangesAsync();

        var query = new GetTransactionsQuery { BusinessId = BusinessId };
        // Both the sync and the async read must return exactly the two transactions in CreatedAt
        // order, each with its one entry; the fresh BusinessId keeps other tests' rows out.
        Assert.All([transactions.Get(query), await transactions.GetAsync(query)], read => Assert.Equal(
            new[] { (first.Id, first.Entries.Single().Id), (second.Id, second.Entries.Single().Id) },
            read.Select(x => (x.Id, x.Entries.Single().Id))));
    }

    [Fact]
    public async Task TheJournalReadsEntriesByPrincipleAndByTransaction()
    {
        var journal = Get<IJournalRepository>();
        // Only this entry gets a random PrincipleId, so the query by principle must find exactly
        // this entry.
        var entry = new Entry { PrincipleId = Guid.NewGuid(), Amount = 3, Type = EntryType.Debit };
        var transaction = Transaction(entry, new Entry { Amount = 3, Type = EntryType.Credit });
        Get<ITransactionRepository>().Add(transaction);
        // A second, unrelated transaction whose entry must appear in neither read.
        Get<ITransactionRepository>().Add(Transaction(new Entry { Amount = 1, Type = EntryType.Debit }));
        // The test relies on journal.SaveChanges also writing what was added through the
        // transaction repository, both being resolved from this test's scope.
        journal.SaveChanges();

        var query = new GetEntriesQuery { PrincipleId = entry.PrincipleId };
        Assert.All([journal.Get(query), await journal.GetAsync(query)], read => Assert.Equal(entry.Id, Assert.Single(read).Id));
        // Ids are sorted on both sides because the order of entries within a transaction is not
        // asserted.
        var ids = transaction.Entries.Select(x => x.Id).Order();
        Assert.All(
            [journal.GetOfTransaction(transaction.Id), await journal.GetOfTransactionAsync(transaction.Id)],
            read => Assert.Equal(ids, read.Select(x => x.Id).Order()));
    }

    /// <summary>
    /// Helper, named like the model class, that builds a Transaction tagged with this test's
    /// BusinessId; calls to Transaction(...) in this class bind to it.
    /// </summary>
    private Transaction Transaction(params Entry[] entries)
    {
        return new Transaction { BusinessId = BusinessId, Entries = entries };
    }
}

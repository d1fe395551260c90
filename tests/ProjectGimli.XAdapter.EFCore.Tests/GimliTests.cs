/*
 * Checks the wiring done by AddGimli and two rules that cut across repositories: every Gimli
 * service resolves from a test scope, quantity maps end up as jsonb columns under snake_case
 * names, and each repository refuses a query object it does not recognise, with a fixed exception
 * type.
 */
using Microsoft.EntityFrameworkCore;
using ProjectGimli.Abstractions.Bookkeeping.Models;
using ProjectGimli.Impl.Items.Repositories;
using ProjectGimli.Impl.Repositories;
using ProjectGimli.XAdapter.Warehouses.Repositories;
using ProjectGimli.XAdapter.Warehouses.Services;

namespace ProjectGimli.XAdapter.EFCore.Tests;

public class GimliTests : DatabaseTest
{
    [Fact]
    public void AddGimliRegistersEveryRepositoryAndTheContextCreatesTheSchema()
    {
        // GetRequiredService throws if a registration is missing, so resolving each service is the
        // whole check and the results are discarded.
        Get<IItemRepository>();
        Get<ICountableItemRepository>();
        Get<IPackableItemRepository>();
        Get<IWarehouseRepository>();
        Get<ILocationRepository>();
        Get<ITransactionRepository>();
        Get<IJournalRepository>();
        Get<IStoreableItemJournal>();
        Get<DbWarehouseTreeReader>();
        Get<DbWarehouseTreeWriter>();

        // data_type is aliased as Value because SqlQuery<string> reads a scalar result from a
        // column named Value.
        var columnType = Get<TestContext>().Database.SqlQuery<string>(
            $"select data_type as \"Value\" from information_schema.columns where table_name = 'countable_items' and column_name = 'quantity_per_warehouse'");
        Assert.Equal("jsonb", columnType.Single());
    }

    [Fact]
    public async Task QueriesOfAnotherTypeAreRefused()
    {
        // For all of these calls to compile, WrongQuery must implement every abstract query
        // interface; the checks concern which exception each repository raises for it.
        var query = new WrongQuery();
        // The item repositories raise ArgumentException.
        await Assert.ThrowsAsync<ArgumentException>(() => Get<IItemRepository>().GetAsync(query));
        await Assert.ThrowsAsync<ArgumentException>(() => Get<ICountableItemRepository>().GetAsync(query));
        await Assert.ThrowsAsync<ArgumentException>(() => Get<IPackableItemRepository>().GetAsync(query));
        // The transaction and journal repositories raise NotImplementedException instead, in both
        // sync and async forms.
        Assert.Throws<NotImplementedException>(() => Get<ITransactionRepository>().Get(query));
        await Assert.ThrowsAsync<NotImplementedException>(() => Get<ITransactionRepository>().GetAsync(query));
        Assert.Throws<NotImplementedException>(() => Get<IJournalRepository>().Get(query));
        await Assert.ThrowsAsync<NotImplementedException>(() => Get<IJournalRepository>().GetAsync(query));
    }
}

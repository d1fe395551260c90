/*
 * Runs one end-to-end pass against PostgreSQL. It builds a container with the example context and
 * the AddGimli registrations, creates the schema, and stores a location, a warehouse, a countable
 * item and a packable item with one package. It then posts one transaction of two debit entries
 * and prints the stored quantities and the journal lines of that transaction. Every service comes
 * from a single scope.
 */
using Melrinix.X.Common.Infrastructure.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using ProjectGimli.Abstractions.Bookkeeping.Models;
using ProjectGimli.Example;
using ProjectGimli.Impl.Bookkeeping.Models;
using ProjectGimli.Impl.Items.Models;
using ProjectGimli.Impl.Items.Repositories;
using ProjectGimli.Impl.Repositories;
using ProjectGimli.XAdapter.Extensions;
using ProjectGimli.XAdapter.Warehouses.Entities;
using ProjectGimli.XAdapter.Warehouses.Repositories;

// GIMLI_DB overrides the connection string; without it a local database named gimli is used.
var connectionString = Environment.GetEnvironmentVariable("GIMLI_DB")
    ?? "Host=localhost;Username=postgres;Password=postgres;Database=gimli";
using var services = new ServiceCollection()
    .AddDbContext<ExampleContext>(options => options.UseNpgsql(
        connectionString,
        npgsql => npgsql.ConfigureDataSource(dataSource => dataSource.EnableDynamicJson())))
    .AddScoped<IDataAccessor>(provider => provider.GetRequiredService<ExampleContext>())
    .AddGimli()
    .BuildServiceProvider();
using var scope = services.CreateScope();
var context = scope.ServiceProvider.GetRequiredService<ExampleContext>();
// EnsureCreated builds the database and schema only if they are missing; an existing database is
// left as it is and is not migrated.
context.Database.EnsureCreated();

// LocationEntity has no Id default, so the warehouse's LocationId depends on AddAsync having given
// the location an Id.
var location = new LocationEntity { Name = "Harbour", CreatedAt = DateTime.UtcNow };
await scope.ServiceProvider.GetRequiredService<ILocationRepository>().AddAsync(location);
var warehouse = new WarehouseEntity { Name = "Main", LocationId = location.Id, CreatedAt = DateTime.UtcNow };
await scope.ServiceProvider.GetRequiredService<IWarehouseRepository>().AddAsync(warehouse);

var countableItems = scope.ServiceProvider.GetRequiredService<ICountableItemRepository>();
var packableItems = scope.ServiceProvider.GetRequiredService<IPackableItemRepository>();
var bolts = new CountableItem { Name = "Bolts" };
// Package gives itself a fresh Id on construction, so box.Id is known before saving and can serve
// as the principle of an entry.
var box = new Package();
var crates = new PackableItem { Name = "Crates", Packages = [box] };
await countableItems.AddAsync(bolts);
await packableItems.AddAsync(crates);
// Writes the items before the transaction refers to their Ids.
await context.SaveChangesAsync();

// Both entries are debits into the same warehouse, 40 of the bolts and 5 of the box package;
// BookkeepingTests shows debits add to the stored quantity.
var transaction = new Transaction
{
    Entries =
    [
        new Entry { PrincipleId = bolts.Id, WarehouseId = warehouse.Id, Amount = 40, Type = EntryType.Debit },
        new Entry { PrincipleId = box.Id, WarehouseId = warehouse.Id, Amount = 5, Type = EntryType.Debit }
    ]
};
var transactions = scope.ServiceProvider.GetRequiredService<ITransactionRepository>();
await transactions.AddAsync(transaction);
await transactions.SaveChangesAsync();

// Reads the items back from the store, where posting recorded the quantities; the indexer below
// throws KeyNotFoundException if no quantity exists for the warehouse.
var storedBolts = (await countableItems.FindAsync(bolts.Id))!;
// Single() expects exactly the one package that crates was added with.
var storedBox = (await packableItems.FindAsync(crates.Id))!.Packages.Single();
Console.WriteLine($"Bolts in {warehouse.Name}: {storedBolts.QuantityPerWarehouse[warehouse.Id]}");
Console.WriteLine($"Boxes of crates in {warehouse.Name}: {storedBox.QuantityPerWarehouse[warehouse.Id]}");
var journal = scope.ServiceProvider.GetRequiredService<IJournalRepository>();
// The entries print in whatever order the journal repository returns them.
foreach (var entry in await journal.GetOfTransactionAsync(transaction.Id))
{
    Console.WriteLine($"Journal: {entry.Type} {entry.Amount} of {entry.PrincipleId}");
}

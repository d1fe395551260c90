/*
 * Registers the EF Core repositories, the storable item journal and the warehouse tree reader and
 * writer in one call, so a host wires all of them through AddGimli. Every registration is scoped,
 * so each dependency injection scope gets its own instances.
 */
using Microsoft.Extensions.DependencyInjection;
using ProjectGimli.Abstractions.Bookkeeping.Models;
using ProjectGimli.Impl.Bookkeeping.Models;
using ProjectGimli.Impl.Items.Repositories;
using ProjectGimli.Impl.Repositories;
using ProjectGimli.XAdapter.EFCore.Bookkeeping.Repositories;
using ProjectGimli.XAdapter.EFCore.Items.Repositories;
using ProjectGimli.XAdapter.EFCore.Warehouses.Repositories;
using ProjectGimli.XAdapter.Warehouses.Repositories;
using ProjectGimli.XAdapter.Warehouses.Services;

namespace ProjectGimli.XAdapter.Extensions
{
    public static class ServiceCollectionExtenions
    {
        public static IServiceCollection AddGimli(this IServiceCollection services)
        {
            // Each AddScoped returns the same collection, so the chain returns it for further
            // chaining; the two tree classes are registered as concrete types and must be
            // requested by those types.
            return services
                .AddScoped<IItemRepository, ItemRepository>()
                .AddScoped<ICountableItemRepository, CountableItemRepository>()
                .AddScoped<IPackableItemRepository, PackableItemRepository>()
                .AddScoped<IWarehouseRepository, WarehouseRepository>()
                .AddScoped<ILocationRepository, LocationRepository>()
                .AddScoped<ITransactionRepository, TransactionRepository>()
                .AddScoped<IJournalRepository, JournalRepository>()
                .AddScoped<IStoreableItemJournal, StoreableItemJournal>()
                .AddScoped<DbWarehouseTreeReader>()
                .AddScoped<DbWarehouseTreeWriter>()
                ;
        }
    }
}

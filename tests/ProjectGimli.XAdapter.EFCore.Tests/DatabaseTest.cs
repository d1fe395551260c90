/*
 * Base class for the database tests. One lazily built service provider is shared by every test
 * class, while each test instance gets its own DI scope and therefore its own TestContext. xUnit
 * creates a new instance per test and disposes it afterwards, which ends that scope. Get resolves
 * a required service from the scope.
 */
using Melrinix.X.Common.Infrastructure.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using ProjectGimli.XAdapter.Extensions;

namespace ProjectGimli.XAdapter.EFCore.Tests;

public abstract class DatabaseTest : IDisposable
{
    /// <summary>
    /// Lazy's default thread-safe mode runs Create once even when test classes start in parallel,
    /// so the database is dropped and recreated only once per run.
    /// </summary>
    private static readonly Lazy<ServiceProvider> Provider = new(Create);

    /// <summary>
    /// Created per test instance, so tests never share a context or its change tracker.
    /// </summary>
    private readonly IServiceScope scope = Provider.Value.CreateScope();

    /// <summary>
    /// A new Guid for each test; filtering by it keeps every test's rows apart in the shared
    /// database.
    /// </summary>
    protected Guid BusinessId { get; } = Guid.NewGuid();

    protected T Get<T>() where T : notnull
    {
        return scope.ServiceProvider.GetRequiredService<T>();
    }

    public void Dispose()
    {
        scope.Dispose();
    }

    private static ServiceProvider Create()
    {
        var connectionString = Environment.GetEnvironmentVariable("GIMLI_DB")
            ?? "Host=localhost;Username=postgres;Password=postgres;Database=gimli_tests";
        var provider = new ServiceCollection()
            .AddDbContext<TestContext>(options => options.UseNpgsql(
                connectionString,
                npgsql => npgsql.ConfigureDataSource(dataSource => dataSource.EnableDynamicJson())))
            .AddScoped<IDataAccessor>(services => services.GetRequiredService<TestContext>())
            .AddGimli()
            .BuildServiceProvider();
        // This setup scope is disposed at once; tests work in their own scopes.
        using var scope = provider.CreateScope();
        var database = scope.ServiceProvider.GetRequiredService<TestContext>().Database;
        // Dropping any leftover database first means each run starts from an empty schema built by
        // EnsureCreated.
        database.EnsureDeleted();
        database.EnsureCreated();
        return provider;
    }
}

/*
 * Concrete EF Core context for the example app; it passes its typed options unchanged to
 * GimliContext.
 */
using Microsoft.EntityFrameworkCore;
using ProjectGimli.XAdapter.EFCore.Data;

namespace ProjectGimli.Example;

public class ExampleContext : GimliContext<ExampleContext>
{
    public ExampleContext(DbContextOptions<ExampleContext> options) : base(options)
    {
    }
}

/*
 * Concrete test context whose typed options pass unchanged to the generic base context.
 */
using Microsoft.EntityFrameworkCore;
using ProjectGimli.XAdapter.EFCore.Data;

namespace ProjectGimli.XAdapter.EFCore.Tests;

public class TestContext : GimliContext<TestContext>
{
    public TestContext(DbContextOptions<TestContext> options) : base(options)
    {
    }
}

/*
 * Service class with no members; AddGimli registers it, as GimliTests checks.
 */
namespace ProjectGimli.XAdapter.Warehouses.Services;

public class DbWarehouseTreeReader
{
}

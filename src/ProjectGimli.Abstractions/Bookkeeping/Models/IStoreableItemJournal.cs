/*
 * Contract with no members; AddGimli registers it so it can be resolved, as GimliTests checks.
 */
namespace ProjectGimli.Abstractions.Bookkeeping.Models;

public interface IStoreableItemJournal
{
}

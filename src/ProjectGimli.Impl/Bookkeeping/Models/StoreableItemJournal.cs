/*
 * Class with no members that implements IStoreableItemJournal; it holds no state or behaviour.
 */
using ProjectGimli.Abstractions.Bookkeeping.Models;

namespace ProjectGimli.Impl.Bookkeeping.Models;

public class StoreableItemJournal : IStoreableItemJournal
{
}

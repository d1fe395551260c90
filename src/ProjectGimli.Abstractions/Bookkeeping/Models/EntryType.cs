/*
 * Entry direction: as BookkeepingTests shows, debits add to a stored quantity and credits subtract
 * from it.
 */
namespace ProjectGimli.Abstractions.Bookkeeping.Models;

public enum EntryType
{
    Debit = 1,
    Credit = -1
}

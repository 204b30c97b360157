/*
 * Holds only a Name, so record equality compares names alone.
 */
namespace CYRAREL.SELNOVIA.Core.Repository.Tests
{
    public record MenuName(string Name);
}

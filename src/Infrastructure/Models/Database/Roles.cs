/*
 * Row of the table named like this class: key Id, Name.
 */
namespace CYRAREL.SELNOVIA.Infrastructure.Models.Database
{
    public class Roles
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}

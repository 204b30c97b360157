/*
 * Unit-of-work contract that owns one database connection, hands out a repository per table model,
 * and scopes writes with Begin, Commit and Rollback. Callers pass the transaction from Begin into
 * repository overloads, then finish it through Commit or Rollback on the unit of work itself.
 * GetCustomList maps any SQL result onto any class, for shapes that no repository covers. Dispose
 * closes the connection.
 */
using Dapper;
using CYRAREL.SELNOVIA.Infrastructure.Models.Database;
using System.Data;

namespace CYRAREL.SELNOVIA.Infrastructure.Interfaces
{
    public interface IUnitOfWork : IDisposable
    {
        /// <summary>
        /// The tests call Commit and Rollback even when no transaction is open and expect no
        /// exception.
        /// </summary>
        IDbTransaction Begin();
        void Commit();
        void Rollback();
        IEnumerable<T> GetCustomList<T>(string sql) where T : class;
        IEnumerable<T> GetCustomList<T>(CommandDefinition cd) where T : class;
        /// <summary>
        /// UnitOfWorkTests walks every property here by reflection, so each new repository needs a
        /// table that its GetAll can read.
        /// </summary>
        IRepository<Libraries> LibraryRepository { get; }
        IRepository<Menus> MenuRepository { get; }
        IRepository<RolePermissions> RolePermissionsRepository { get; }
        IRepository<Roles> RolesRepository { get; }
        IRepository<Users> UsersRepository { get; }
        IRepository<Contacts> ContactsRepository { get; }
        IRepository<Appointments> AppointmentsRepository { get; }
        IRepository<Categories> CategoryRepository { get; }
        IRepository<FieldSets> FieldSetRepository { get; }
        IRepository<Fields> FieldRepository { get; }
        IRepository<CategoryFieldSets> CategoryFieldSetRepository { get; }
        IRepository<CategoryFieldSetDetails> CategoryFieldSetDetailRepository { get; }
        IRepository<Variants> VariantRepository { get; }
        IRepository<VariantOptions> VariantOptionsRepository { get; }
        IRepository<CategoryVariants> CategoryVariantRepository { get; }
        IRepository<CategoryVariantOptions> CategoryVariantOptionRepository { get; }
        IRepository<Products> ProductRepository { get; }
        IRepository<ProductImages> ProductImageRepository { get; }
        IRepository<ProductSpecifications> ProductSpecificationRepository { get; }
        IRepository<RelatedProducts> RelatedProductRepository { get; }
        IRepository<CategoryGroups> CategoryGroupRepository { get; }
        IRepository<CategoryGroupDetails> CategoryGroupDetailRepository { get; }
        IRepository<BlogPosts> BlogPostsRepository { get; }
        IRepository<Customers> CustomersRepository { get; }
        IRepository<Estimates> EstimatesRepository { get; }
    }
}

/*
 * Coordinates work on one IDbConnection. The constructor opens the connection if it is closed,
 * Begin starts a transaction and keeps it, and Commit or Rollback act on the kept transaction,
 * doing nothing when Begin was never called. Entity repositories are built lazily and cached per
 * instance, each over that same connection. GetCustomList runs ad hoc queries through a temporary
 * Repository, and its string overload attaches the current transaction itself. Dispose closes the
 * shared connection.
 */
using Dapper;
using CYRAREL.SELNOVIA.Infrastructure.Interfaces;
using CYRAREL.SELNOVIA.Infrastructure.Models.Database;
using System.Data;

namespace CYRAREL.SELNOVIA.Core.Repository.Repositories
{
    public class UnitOfWork : IUnitOfWork
    {
        private readonly IDbConnection _connection;
        /// <summary>
        /// Null until Begin runs. Each Begin replaces it, and Commit and Rollback leave it set.
        /// </summary>
        private IDbTransaction _transaction;
        public UnitOfWork(IDbConnection connection)
        {
            _connection = connection;
            // Opening here lets Begin and the repositories be used straight away. A connection
            // that is injected already open, or in any state other than Closed, is used as it is.
            if (_connection.State == ConnectionState.Closed)
            {
                _connection.Open();
            }
        }
        public void Dispose()
        {
            _connection.Close();
        }

        /// <summary>
        /// Relies on the connection opened in the constructor. The transaction is stored for
        /// Commit, Rollback and the string GetCustomList, and it is also returned so it can be
        /// passed to repository transaction overloads.
        /// </summary>
        public IDbTransaction Begin()
        {
            _transaction = _connection.BeginTransaction();
            return _transaction;
        }

        /// <summary>
        /// Without a prior Begin this does nothing, so callers can call Commit unconditionally.
        /// </summary>
        public void Commit()
        {
            if (_transaction != null)
            {
                _transaction.Commit();
            }
        }

        /// <summary>
        /// Same null guard as Commit: with no Begin there is nothing to undo.
        /// </summary>
        public void Rollback()
        {
            if (_transaction != null)
            {
                _transaction.Rollback();
            }
        }

        /// <summary>
        /// Attaching _transaction matters because SqlClient refuses to run a command on a
        /// connection with a pending local transaction unless the command is enlisted in it. When
        /// Begin has not run, the null value means no transaction.
        /// </summary>
        public IEnumerable<T> GetCustomList<T>(string sql) where T : class
        {
            return new Repository<T>(_connection).GetAll(new CommandDefinition(sql, null, _transaction));
        }
        /// <summary>
        /// Unlike the string overload, the transaction comes only from cd, so a caller working
        /// inside Begin must put it there.
        /// </summary>
        public IEnumerable<T> GetCustomList<T>(CommandDefinition cd) where T : class
        {
            // A throwaway Repository is enough here because it holds nothing but the shared
            // connection.
            return new Repository<T>(_connection).GetAll(cd);
        }


        /// <summary>
        /// Each repository below is created on first access through ??, cached in its field and
        /// reused afterwards. All of them share _connection, so to include their work in the
        /// transaction from Begin, pass that transaction to their transaction overloads.
        /// </summary>
        private IRepository<Libraries> _libraries;
        public IRepository<Libraries> LibraryRepository
        {
            get { return _libraries ?? (_libraries = new Repository<Libraries>(_connection)); }
        }

        private IRepository<Menus> _menus;
        public IRepository<Menus> MenuRepository
        {
            get { return _menus ?? (_menus = new Repository<Menus>(_connection)); }
        }

        private IRepository<RolePermissions> _rolePermissions;
        public IRepository<RolePermissions> RolePermissionsRepository
        {
            get { return _rolePermissions ?? (_rolePermissions = new Repository<RolePermissions>(_connection)); }
        }

        private IRepository<Roles> _roles;
        public IRepository<Roles> RolesRepository
        {
            get { return _roles ?? (_roles = new Repository<Roles>(_connection)); }
        }

        private IRepository<Users> _users;
        public IRepository<Users> UsersRepository
        {
            get { return _users ?? (_users = new Repository<Users>(_connection)); }
        }

        private IRepository<Contacts> _contacts;
        public IRepository<Contacts> ContactsRepository
        {
            get { return _contacts ?? (_contacts = new Repository<Contacts>(_connection)); }
        }

        private IRepository<Appointments> _appointments;
        public IRepository<Appointments> AppointmentsRepository
        {
            get { return _appointments ?? (_appointments = new Repository<Appointments>(_connection)); }
        }

        private IRepository<Categories> _category;
        public IRepository<Categories> CategoryRepository
        {
            get { return _category ?? (_category = new Repository<Categories>(_connection)); }
        }

        private IRepository<FieldSets> _fieldSet;
        public IRepository<FieldSets> FieldSetRepository
        {
            get { return _fieldSet ?? (_fieldSet = new Repository<FieldSets>(_connection)); }
        }

        private IRepository<Fields> _field;
        public IRepository<Fields> FieldRepository
        {
            get { return _field ?? (_field = new Repository<Fields>(_connection)); }
        }

        private IRepository<CategoryFieldSets> _categoryFieldSet;
        public IRepository<CategoryFieldSets> CategoryFieldSetRepository
        {
            get { return _categoryFieldSet ?? (_categoryFieldSet = new Repository<CategoryFieldSets>(_connection)); }
        }

        private IRepository<CategoryFieldSetDetails> _categoryFieldSetDetail;
        public IRepository<CategoryFieldSetDetails> CategoryFieldSetDetailRepository
        {
            get { return _categoryFieldSetDetail ?? (_categoryFieldSetDetail = new Repository<CategoryFieldSetDetails>(_connection)); }
        }

        private IRepository<Variants> _variants;
        public IRepository<Variants> VariantRepository
        {
            get { return _variants ?? (_variants = new Repository<Variants>(_connection)); }
        }

        private IRepository<VariantOptions> _variantOptions;
        public IRepository<VariantOptions> VariantOptionsRepository
        {
            get { return _variantOptions ?? (_variantOptions = new Repository<VariantOptions>(_connection)); }
        }

        private IRepository<CategoryVariants> _categoryVariant;
        public IRepository<CategoryVariants> CategoryVariantRepository
        {
            get { return _categoryVariant ?? (_categoryVariant = new Repository<CategoryVariants>(_connection)); }
        }

        private IRepository<CategoryVariantOptions> _categoryVariantOption;
        public IRepository<CategoryVariantOptions> CategoryVariantOptionRepository
        {
            get { return _categoryVariantOption ?? (_categoryVariantOption = new Repository<CategoryVariantOptions>(_connection)); }
        }


        /// <summary>
        /// The product repositories follow the same lazy pattern, and none of them reads
        /// _transaction by itself.
        /// </summary>
        private IRepository<Products> _products;
        public IRepository<Products> ProductRepository
        {
            get { return _products ?? (_products = new Repository<Products>(_connection)); }
        }

        private IRepository<ProductImages> _productImages;
        public IRepository<ProductImages> ProductImageRepository
        {
            get { return _productImages ?? (_productImages = new Repository<ProductImages>(_connection)); }
        }


        private IRepository<ProductSpecifications> _productSpecifications;
        public IRepository<ProductSpecifications> ProductSpecificationRepository
        {
            get { return _productSpecifications ?? (_productSpecifications = new Repository<ProductSpecifications>(_connection)); }
        }


        private IRepository<RelatedProducts> _relatedProducts;
        public IRepository<RelatedProducts> RelatedProductRepository
        {
            get { return _relatedProducts ?? (_relatedProducts = new Repository<RelatedProducts>(_connection)); }
        }

        private IRepository<CategoryGroups> _categoryGroups;
        public IRepository<CategoryGroups> CategoryGroupRepository
        {
            get { return _categoryGroups ?? (_categoryGroups = new Repository<CategoryGroups>(_connection)); }
        }

        private IRepository<CategoryGroupDetails> _categoryGroupDetail;
        public IRepository<CategoryGroupDetails> CategoryGroupDetailRepository
        {
            get { return _categoryGroupDetail ?? (_categoryGroupDetail = new Repository<CategoryGroupDetails>(_connection)); }
        }

        private IRepository<BlogPosts> _blogPosts;
        public IRepository<BlogPosts> BlogPostsRepository
        {
            get { return _blogPosts ?? (_blogPosts = new Repository<BlogPosts>(_connection)); }
        }

        private IRepository<Customers> _customers;
        public IRepository<Customers> CustomersRepository
        {
            get { return _customers ?? (_customers = new Repository<Customers>(_connection)); }
        }

        /// <summary>
        /// Adding an entity means adding another field and property in this same form, each
        /// returning a Repository over _connection.
        /// </summary>
        private IRepository<Estimates> _estimates;
        public IRepository<Estimates> EstimatesRepository
        {
            get { return _estimates ?? (_estimates = new Repository<Estimates>(_connection)); }
        }
    }
}

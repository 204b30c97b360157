/*
 * Provides generic insert, read, update, delete and raw-SQL access for one entity type over an
 * injected IDbConnection. Keyed and predicate operations go to DapperExtensions (Insert, Get,
 * GetListAsync, Update, Delete), and SQL text goes to Dapper's Query, QueryFirstOrDefault, Execute
 * and ExecuteScalar. The class keeps no state but the connection, so many repositories can share
 * one connection. Overloads that take an IDbTransaction enlist that single call in a transaction
 * begun on the same connection. The string overloads of Get and GetAll wrap the text in a
 * CommandDefinition and route to the CommandDefinition overloads.
 */
using Dapper;
using DapperExtensions;
using CYRAREL.SELNOVIA.Infrastructure.Interfaces;
using System.Data;
using System.Linq.Expressions;

namespace CYRAREL.SELNOVIA.Core.Repository.Repositories
{
    public class Repository<T> : IRepository<T> where T : class
    {
        private readonly IDbConnection _connection;

        public Repository(IDbConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// DapperExtensions inserts using T's mapped key and returns that key, which is converted
        /// to long on return.
        /// </summary>
        public long Add(T entity)
        {
            return _connection.Insert<T>(entity);
        }

        public long Add(T entity, IDbTransaction transaction)
        {
            return _connection.Insert<T>(entity, transaction);
        }

        public void Delete(T entity)
        {
            _connection.Delete<T>(entity);
        }

        public void Delete(T entity, IDbTransaction transaction)
        {
            _connection.Delete<T>(entity, transaction);
        }

        /// <summary>
        /// The affected-row count is dropped here. The CommandDefinition overload returns it as a
        /// long instead.
        /// </summary>
        public void Execute(string sql)
        {
            _connection.Execute(sql);
        }

        public long Execute(CommandDefinition command)
        {
            return _connection.Execute(command);
        }

        /// <summary>
        /// ExecuteScalar yields the first column of the first row, or null when the query returns
        /// no rows.
        /// </summary>
        public object ExecuteSql(string sql)
        {
            return _connection.ExecuteScalar(sql);
        }

        public T Get(int id)
        {
            return _connection.Get<T>(id);
        }

        public T Get(long id)
        {
            return _connection.Get<T>(id);
        }

        public T Get(Expression<Func<T, bool>> predicate)
        {
            return _connection.Get<T>(predicate);
        }

        public T Get(string sql)
        {
            return this.Get(new CommandDefinition(sql));
        }

        /// <summary>
        /// Rows after the first are ignored. No rows gives default(T), which is null because T is
        /// constrained to a class.
        /// </summary>
        public T Get(CommandDefinition command)
        {
            return _connection.QueryFirstOrDefault<T>(command);
        }

        /// <summary>
        /// Like the other sql overload, returns the first row mapped to T, or default when the
        /// query yields no rows, but runs the query inside the given transaction.
        /// </summary>
        public T Get(string sql, IDbTransaction transaction)
        {
            return _connection.QueryFirstOrDefaultAsync<T>(sql, null, transaction).Result;
        }

        public T Get(int id, IDbTransaction transaction)
        {
            return _connection.Get<T>(id, transaction);
        }

        public T Get(long id, IDbTransaction transaction)
        {
            return _connection.Get<T>(id, transaction);
        }

        public IEnumerable<T> GetAll()
        {

            // Result blocks until the async list finishes, so the caller gets rows that have
            // already been read.
            return _connection.GetListAsync<T>().Result;
        }

        public IEnumerable<T> GetAll(Expression<Func<T, bool>> predicate)
        {
            return _connection.GetListAsync<T>(predicate).Result;
        }

        public IEnumerable<T> GetAll(string sql)
        {
            return this.GetAll(new CommandDefinition(sql));
        }

        public IEnumerable<T> GetAll(CommandDefinition command)
        {
            // A CommandDefinition built from plain SQL carries Dapper's buffered flag, so every
            // row is read into memory before this returns.
            return _connection.Query<T>(command);
        }

        public bool Update(T entity)
        {
            // DapperExtensions matches the row by T's key and returns false when no row was
            // updated.
            return _connection.Update(entity);
        }

        public bool Update(T entity, IDbTransaction transaction)
        {
            return _connection.Update(entity, transaction);
        }
    }
}

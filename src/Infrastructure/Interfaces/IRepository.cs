/*
 * Generic data-access contract for one entity type: insert, update, delete, and reads by key,
 * predicate, raw SQL or a Dapper CommandDefinition. Overloads that take an IDbTransaction let
 * callers join a transaction opened by the unit of work, and Add returns the generated key as a
 * long.
 */
using Dapper;
using System.Data;
using System.Linq.Expressions;

namespace CYRAREL.SELNOVIA.Infrastructure.Interfaces
{
    public interface IRepository<T> where T : class
    {
        long Add(T entity);
        long Add(T entity, IDbTransaction transaction);
        void Delete(T entity);
        void Delete(T entity, IDbTransaction transaction);
        void Execute(string sql);
        long Execute(CommandDefinition command);
        /// <summary>
        /// Per the tests, this returns the first column of the first row.
        /// </summary>
        object ExecuteSql(string sql);
        T Get(int id);
        T Get(long id);
        T Get(Expression<Func<T, bool>> predicate);
        T Get(string sql);
        T Get(CommandDefinition command);
        T Get(string sql, IDbTransaction transaction);
        T Get(int id, IDbTransaction transaction);
        T Get(long id, IDbTransaction transaction);
        IEnumerable<T> GetAll();
        IEnumerable<T> GetAll(Expression<Func<T, bool>> predicate);
        IEnumerable<T> GetAll(string sql);
        IEnumerable<T> GetAll(CommandDefinition command);
        bool Update(T entity);
        bool Update(T entity, IDbTransaction transaction);
    }
}

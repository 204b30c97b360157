// Stand-in for the DapperExtensions package, which the package registry here does not serve. It
// holds only the extension methods that Repository<T> calls, run through Dapper: the table is named
// as T, the columns as its properties, and the generated key is the property Id.
using Dapper;
using System.Data;
using System.Linq.Expressions;

namespace DapperExtensions
{
    public static class DapperExtensions
    {
        private static readonly Dictionary<ExpressionType, string> _operators = new Dictionary<ExpressionType, string>
        {
            { ExpressionType.Equal, "=" }, { ExpressionType.NotEqual, "<>" },
            { ExpressionType.LessThan, "<" }, { ExpressionType.LessThanOrEqual, "<=" },
            { ExpressionType.GreaterThan, ">" }, { ExpressionType.GreaterThanOrEqual, ">=" }
        };

        /// <summary>
        /// Inserts every property but Id, then sets the generated key on Id and returns it.
        /// </summary>
        public static long Insert<T>(this IDbConnection connection, T entity, IDbTransaction transaction = null) where T : class
        {
            var columns = Columns<T>();
            var sql = $"INSERT INTO {typeof(T).Name} ({string.Join(", ", columns)}) VALUES ({string.Join(", ", columns.Select(c => "@" + c))}); SELECT @@IDENTITY";
            var id = Convert.ToInt64(connection.ExecuteScalar(sql, entity, transaction));
            var key = typeof(T).GetProperty("Id");
            key.SetValue(entity, Convert.ChangeType(id, key.PropertyType));
            return id;
        }

        /// <summary>
        /// The row whose Id equals id, or, when id is an Expression&lt;Func&lt;T, bool&gt;&gt;, the
        /// first row that matches it; null when there is none.
        /// </summary>
        public static T Get<T>(this IDbConnection connection, object id, IDbTransaction transaction = null) where T : class
        {
            var parameters = new DynamicParameters();
            if (id is Expression<Func<T, bool>>)
            {
                return connection.QueryFirstOrDefault<T>(Select<T>(id, parameters), parameters, transaction);
            }
            parameters.Add("Id", id);
            return connection.QueryFirstOrDefault<T>(Select<T>(null, parameters) + " WHERE Id = @Id", parameters, transaction);
        }

        public static Task<IEnumerable<T>> GetListAsync<T>(this IDbConnection connection, object predicate = null) where T : class
        {
            var parameters = new DynamicParameters();
            return connection.QueryAsync<T>(Select<T>(predicate, parameters), parameters);
        }

        public static bool Update<T>(this IDbConnection connection, T entity, IDbTransaction transaction = null) where T : class
        {
            var sql = $"UPDATE {typeof(T).Name} SET {string.Join(", ", Columns<T>().Select(c => c + " = @" + c))} WHERE Id = @Id";
            return connection.Execute(sql, entity, transaction) > 0;
        }

        public static bool Delete<T>(this IDbConnection connection, T entity, IDbTransaction transaction = null) where T : class
        {
            return connection.Execute($"DELETE FROM {typeof(T).Name} WHERE Id = @Id", entity, transaction) > 0;
        }

        private static List<string> Columns<T>()
        {
            return typeof(T).GetProperties().Select(p => p.Name).Where(n => n != "Id").ToList();
        }

        private static string Select<T>(object predicate, DynamicParameters parameters)
        {
            var sql = "SELECT * FROM " + typeof(T).Name;
            return predicate == null ? sql : sql + " WHERE " + Where(((LambdaExpression)predicate).Body, parameters);
        }

        /// <summary>
        /// Turns comparisons of a property with a value, joined by &amp;&amp; and ||, into SQL whose
        /// values are parameters.
        /// </summary>
        private static string Where(Expression expression, DynamicParameters parameters)
        {
            if (expression.NodeType == ExpressionType.AndAlso || expression.NodeType == ExpressionType.OrElse)
            {
                var binary = (BinaryExpression)expression;
                var join = expression.NodeType == ExpressionType.AndAlso ? " AND " : " OR ";
                return "(" + Where(binary.Left, parameters) + join + Where(binary.Right, parameters) + ")";
            }
            if (!_operators.TryGetValue(expression.NodeType, out var op))
            {
                throw new NotSupportedException("Not supported in a predicate: " + expression);
            }
            var comparison = (BinaryExpression)expression;
            var column = Column(comparison.Left);
            var value = Value(comparison.Right);
            if (value == null && (op == "=" || op == "<>"))
            {
                return column + (op == "=" ? " IS NULL" : " IS NOT NULL");
            }
            var name = "p" + parameters.ParameterNames.Count();
            parameters.Add(name, value);
            return $"{column} {op} @{name}";
        }

        private static string Column(Expression expression)
        {
            if (expression is UnaryExpression { NodeType: ExpressionType.Convert } convert)
            {
                return Column(convert.Operand);
            }
            if (expression is MemberExpression { Expression: ParameterExpression } member)
            {
                return member.Member.Name;
            }
            throw new NotSupportedException("Not a property of the record: " + expression);
        }

        /// <summary>
        /// Evaluates what does not read the record, such as a constant or a value captured from the
        /// caller; a property of the record is not a value.
        /// </summary>
        private static object Value(Expression expression)
        {
            try
            {
                return Expression.Lambda(expression).Compile().DynamicInvoke();
            }
            catch (InvalidOperationException)
            {
                throw new NotSupportedException("Not a value: " + expression);
            }
        }
    }
}

using CYRAREL.SELNOVIA.Core.Repository.Providers;
using CYRAREL.SELNOVIA.Core.Repository.Repositories;
using Microsoft.Extensions.Configuration;

namespace CYRAREL.SELNOVIA.Core.Repository.Tests
{
    /// <summary>
    /// Joins the library as a back end does: configuration from environment variables, a MySQL
    /// connection and a UnitOfWork over it. Each test names its rows with a name of its own.
    /// </summary>
    public abstract class DatabaseTest : IDisposable
    {
        protected readonly IConfiguration _configuration = new ConfigurationBuilder().AddEnvironmentVariables().Build();
        protected readonly string _name = Guid.NewGuid().ToString("N");
        protected readonly MySQL _connection;
        protected readonly UnitOfWork _unitOfWork;

        protected DatabaseTest()
        {
            _connection = new MySQL(_configuration);
            _unitOfWork = new UnitOfWork(_connection);
        }

        public void Dispose()
        {
            _unitOfWork.Dispose();
        }
    }
}

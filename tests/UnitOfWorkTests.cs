/*
 * Checks the unit of work's lifetime and transaction handling. The constructor opens its
 * connection and Dispose closes it, and every repository property can read its table. Rollback
 * discards rows added under Begin, while Commit keeps them.
 */
using CYRAREL.SELNOVIA.Core.Repository.Providers;
using CYRAREL.SELNOVIA.Core.Repository.Repositories;
using CYRAREL.SELNOVIA.Infrastructure.Interfaces;
using CYRAREL.SELNOVIA.Infrastructure.Models.Database;
using System.Data;

namespace CYRAREL.SELNOVIA.Core.Repository.Tests
{
    public class UnitOfWorkTests : DatabaseTest
    {
        [Fact]
        public void OpensAClosedConnectionAndDisposeClosesIt()
        {
            var connection = new MySQL(_configuration);
            var unitOfWork = new UnitOfWork(connection);
            Assert.Equal(ConnectionState.Open, connection.State);
            unitOfWork.Dispose();
            Assert.Equal(ConnectionState.Closed, connection.State);
        }

        [Fact]
        public void EveryRepositoryReachesItsTable()
        {
            foreach (var property in typeof(IUnitOfWork).GetProperties())
            {
                var repository = property.GetValue(_unitOfWork);
                // GetAll is looked up by its parameterless signature because the interface
                // overloads it.
                Assert.NotNull(property.PropertyType.GetMethod("GetAll", Type.EmptyTypes).Invoke(repository, null));
            }
        }

        [Fact]
        public void RollbackDropsAndCommitKeepsWhatTheTransactionAdded()
        {
            // Commit and Rollback with no open transaction must not throw.
            _unitOfWork.Commit();
            _unitOfWork.Rollback();
            var rolledBack = _unitOfWork.MenuRepository.Add(new Menus { Name = _name }, _unitOfWork.Begin());
            _unitOfWork.Rollback();
            Assert.Null(_unitOfWork.MenuRepository.Get(rolledBack));
            var committed = _unitOfWork.MenuRepository.Add(new Menus { Name = _name }, _unitOfWork.Begin());
            // The uncommitted row is expected to be visible already, because this read shares the
            // unit of work's connection.
            Assert.Single(_unitOfWork.GetCustomList<MenuName>($"SELECT Name FROM Menus WHERE Name = '{_name}'"));
            _unitOfWork.Commit();
            Assert.Single(_unitOfWork.GetCustomList<MenuName>($"SELECT Name FROM Menus WHERE Name = '{_name}'"));
            Assert.Equal(_name, _unitOfWork.MenuRepository.Get(committed).Name);
        }
    }
}

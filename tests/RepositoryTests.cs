/*
 * Exercises each IRepository member against the Menus table through the fixture's unit of work.
 * Every row name starts with the test's unique _name, so LIKE '_name%' filters and StartsWith keep
 * one test's rows apart from others in the same database. AddMenus inserts rows in argument order,
 * so ascending Ids line up with the suffix order that the assertions expect.
 */
using CYRAREL.SELNOVIA.Core.Repository.Repositories;
using CYRAREL.SELNOVIA.Infrastructure.Models.Database;
using Dapper;

namespace CYRAREL.SELNOVIA.Core.Repository.Tests
{
    public class RepositoryTests : DatabaseTest
    {
        /// <summary>
        /// Adds without a transaction; Add is expected to write each generated key into the
        /// object's Id, which the later reads use.
        /// </summary>
        private Menus[] AddMenus(params string[] suffixes)
        {
            var menus = suffixes.Select(s => new Menus { Name = _name + s }).ToArray();
            foreach (var menu in menus)
            {
                _unitOfWork.MenuRepository.Add(menu);
            }
            return menus;
        }

        [Fact]
        public void AddReturnsTheGeneratedKeyAndSetsId()
        {
            var first = new Menus { Name = _name };
            var second = new Menus { Name = _name };
            var firstId = _unitOfWork.MenuRepository.Add(first);
            var secondId = _unitOfWork.MenuRepository.Add(second);
            Assert.Equal(firstId, first.Id);
            Assert.Equal(secondId, second.Id);
            Assert.NotEqual(firstId, secondId);
        }

        [Fact]
        public void GetReadsByIdPredicateSqlAndCommand()
        {
            var menus = AddMenus("a", "b");
            var repository = _unitOfWork.MenuRepository;
            Assert.Equal(_name + "a", repository.Get(menus[0].Id).Name);
            Assert.Equal(_name + "b", repository.Get((long)menus[1].Id).Name);
            // The lambda becomes a WHERE clause; the captured _name + "b" is evaluated to a
            // parameter value rather than treated as a column.
            Assert.Equal(menus[1].Id, repository.Get(m => m.Name == _name + "b").Id);
            Assert.Equal(menus[0].Id, repository.Get($"SELECT * FROM Menus WHERE Name LIKE '{_name}%' ORDER BY Id").Id);
            // When no row matches, the result is null rather than an exception.
            Assert.Null(repository.Get("SELECT * FROM Menus WHERE Id = -1"));
            var command = new CommandDefinition("SELECT * FROM Menus WHERE Id = @Id", new { menus[1].Id });
            Assert.Equal(_name + "b", repository.Get(command).Name);
            var transaction = _unitOfWork.Begin();
            // T can be a scalar: Repository<string> maps a one-column result straight to a string,
            // on the same open transaction.
            var name = new Repository<string>(_connection).Get($"SELECT Name FROM Menus WHERE Id = {menus[0].Id}", transaction);
            Assert.Equal(_name + "a", name);
            Assert.Equal(_name + "b", repository.Get($"SELECT * FROM Menus WHERE Id = {menus[1].Id}", transaction).Name);
            // Rollback ends the transaction from Begin; the rows from AddMenus were added before
            // it and are not part of it.
            _unitOfWork.Rollback();
        }

        [Fact]
        public void GetAllReadsRowsByPredicateSqlAndCommand()
        {
            var menus = AddMenus("a", "b", "c");
            var repository = _unitOfWork.MenuRepository;
            // GetAll with no filter returns the whole table, so the test narrows to its own
            // prefix; the sequence comparison expects Id order to match insertion order.
            Assert.Equal(menus.Select(m => m.Id), repository.GetAll().Where(m => m.Name.StartsWith(_name)).Select(m => m.Id));
            // Mixes >=, a null test and a nested OR; m.Name != null should turn into IS NOT NULL
            // rather than a parameter. Only rows b and c pass the whole condition.
            var matched = repository.GetAll(m => m.Id >= menus[1].Id && m.Name != null && (m.Name == _name + "b" || m.Name == _name + "c"));
            Assert.Equal(new[] { menus[1].Id, menus[2].Id }, matched.Select(m => m.Id));
            Assert.Equal(3, repository.GetAll($"SELECT * FROM Menus WHERE Name LIKE '{_name}%'").Count());
            // Id below c's Id leaves a and b, hence a count of 2.
            var command = new CommandDefinition("SELECT * FROM Menus WHERE Id < @Id AND Name LIKE @Name", new { menus[2].Id, Name = _name + "%" });
            Assert.Equal(2, repository.GetAll(command).Count());
            var names = _unitOfWork.GetCustomList<MenuName>($"SELECT Name FROM Menus WHERE Name LIKE '{_name}%' ORDER BY Id");
            // Record equality on MenuName lets the sequences compare by name.
            Assert.Equal(menus.Select(m => new MenuName(m.Name)), names);
        }

        [Fact]
        public void UpdateWritesTheRowThatHasTheId()
        {
            var menu = AddMenus("a")[0];
            menu.Name = _name + "changed";
            Assert.True(_unitOfWork.MenuRepository.Update(menu));
            Assert.Equal(_name + "changed", _unitOfWork.MenuRepository.Get(menu.Id).Name);
            // Id -1 matches no row, so Update reports false instead of throwing.
            Assert.False(_unitOfWork.MenuRepository.Update(new Menus { Id = -1, Name = _name }));
        }

        [Fact]
        public void DeleteRemovesOnlyItsRow()
        {
            var menus = AddMenus("a", "b");
            _unitOfWork.MenuRepository.Delete(menus[0]);
            Assert.Null(_unitOfWork.MenuRepository.Get(menus[0].Id));
            // Delete removes only the row with the entity's Id; its sibling stays.
            Assert.NotNull(_unitOfWork.MenuRepository.Get(menus[1].Id));
        }

        [Fact]
        public void ExecuteRunsStatementsAndExecuteSqlReturnsTheScalar()
        {
            AddMenus("a", "b");
            var repository = _unitOfWork.MenuRepository;
            // CONCAT appends x, giving _name+"ax" and _name+"bx"; Execute returns the 2 affected
            // rows.
            var command = new CommandDefinition("UPDATE Menus SET Name = CONCAT(Name, 'x') WHERE Name LIKE @Name", new { Name = _name + "%" });
            Assert.Equal(2, repository.Execute(command));
            // Deletes the first renamed row, leaving one row with the prefix.
            repository.Execute($"DELETE FROM Menus WHERE Name = '{_name}ax'");
            // MySQL returns COUNT(*) as a 64-bit integer, hence 1L.
            Assert.Equal(1L, repository.ExecuteSql($"SELECT COUNT(*) FROM Menus WHERE Name LIKE '{_name}%'"));
        }
    }
}

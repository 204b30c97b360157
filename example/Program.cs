/*
 * Wires configuration from environment variables into a MySQL connection and a unit of work that
 * the using block disposes; the command-line arguments drive the writes and the console shows the
 * read-back.
 */
using CYRAREL.SELNOVIA.Core.Repository.Providers;
using CYRAREL.SELNOVIA.Core.Repository.Repositories;
using CYRAREL.SELNOVIA.Infrastructure.Models.Database;
using Microsoft.Extensions.Configuration;

// Adds a menu for each name given, in one transaction, then lists every menu.
var configuration = new ConfigurationBuilder().AddEnvironmentVariables().Build();
using (var unitOfWork = new UnitOfWork(new MySQL(configuration)))
{
    if (args.Length > 0)
    {
        var transaction = unitOfWork.Begin();
        foreach (var name in args)
        {
            unitOfWork.MenuRepository.Add(new Menus { Name = name }, transaction);
        }
        // The unit of work, not the transaction object, commits what Begin opened.
        unitOfWork.Commit();
    }
    foreach (var menu in unitOfWork.MenuRepository.GetAll())
    {
        Console.WriteLine($"{menu.Id} {menu.Name}");
    }
}

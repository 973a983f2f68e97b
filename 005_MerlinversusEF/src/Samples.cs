/*
 * These benchmarks compare Entity Framework 6 with Merlin's DbManager on the Product table. Each
 * task opens its own context or manager, runs one query and then disposes it, so connection setup
 * is part of every timed run. Sample01 compares reads of the whole table, and Sample02 compares
 * reads of the single row with ProductID 250.
 */
using BenchmarkDotNet;
using Merlin.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MerlinversusEF
{
    public static class Samples
    {
        public static void Sample01()
        {
            // Tasks are registered by name before Run, and ReadKey keeps the console open until a
            // key is pressed.
            BenchmarkCompetition competition = new BenchmarkCompetition();
            competition.AddTask("PerformEF6GetProductsTask", PerformEF6GetProductsTask);
            competition.AddTask("PerformMerlinGetProductsTask", PerformMerlinGetProductsTask);
            competition.Run();
            Console.ReadKey();
        }

        public static void Sample02()
        {

            BenchmarkCompetition competition = new BenchmarkCompetition();
            competition.AddTask("PerformEF6GetProductTask", PerformEF6GetProductTask);
            competition.AddTask("PerformMerlinGetProductTask", PerformMerlinGetProductTask);
            competition.Run();
            Console.ReadKey();
        }

        #region PerformEF6GetProductsTask
        private static void PerformEF6GetProductsTask()
        {
            using (ProductEntities dbContext = new ProductEntities())
            {
                // ToList makes the query run, and the OrderBy is translated into SQL, so the sort
                // by Name happens on the server.
                List<Product> products = dbContext.Products.OrderBy(product => product.Name).ToList();
            }
        }
        #endregion PerformEF6GetProductsTask

        #region PerformMerlinGetProductsTask
        private static void PerformMerlinGetProductsTask()
        {
            using (DbManager dbManager = new DbManager(connectionStringName: "merlinConnectionString"))
            {
                // This raw SQL has no ORDER BY, so the rows come back in whatever order the server
                // returns them.
                IList<Product> products = dbManager
                    .SetCommand(sql: @"SELECT * FROM Production.Product")
                    .ExecuteList<Product>();
            }
        }
        #endregion PerformMerlinGetProductsTask

        #region PerformEF6GetProductTask
        private static void PerformEF6GetProductTask()
        {
            using (ProductEntities dbContext = new ProductEntities())
            {
                // FirstOrDefault gives null when no product has ID 250.
                Product product = dbContext.Products.Where(product => product.ProductID == 250).FirstOrDefault();
            }
        }
        #endregion PerformEF6GetProductTask

        #region PerformMerlinGetProductTask
        private static void PerformMerlinGetProductTask()
        {
            using (DbManager dbManager = new DbManager(connectionStringName: "merlinConnectionString"))
            {
                Product product = dbManager
                    .SetCommand(sql: @"SELECT * FROM Production.Product WHERE ProductID = 250")
                    .ExecuteObject<Product>();
            }
        }
        #endregion PerformMerlinGetProductTask
    }
}

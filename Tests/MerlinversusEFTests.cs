/*
 * Compares Entity Framework's ProductEntities with Merlin's DbManager on the same product table.
 * It does this both through the samples' printed timings and by reading every product both ways.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Merlin.Data;
using MerlinversusEF;
using Xunit;

namespace Tests
{
    public class MerlinversusEFTests
    {
        /// <summary>
        /// The test runner shadow-copies System.Data.SQLite away from the program's folder, where
        /// Mono then looks for its native part.
        /// </summary>
        public MerlinversusEFTests()
        {
            // The file is copied only when it is not already beside the assembly, so later runs
            // leave it in place.
            string native = Path.Combine(Path.GetDirectoryName(typeof(SQLiteConnection).Assembly.Location), "SQLite.Interop.dll");
            if (!File.Exists(native))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQLite.Interop.dll"), native);
        }

        [Fact]
        public void EachSampleTimesBothItsTasks()
        {
            var lines = Output.Of(Samples.Sample01);
            // Each timing line must start with its task name and a millisecond value with two
            // decimals, with the EF6 task printed before Merlin's.
            Assert.Matches(@"^PerformEF6GetProductsTask: \d+\.\d\d ms", lines[0]);
            Assert.Matches(@"^PerformMerlinGetProductsTask: \d+\.\d\d ms", lines[1]);
            lines = Output.Of(Samples.Sample02);
            Assert.Matches(@"^PerformEF6GetProductTask: \d+\.\d\d ms", lines[0]);
            Assert.Matches(@"^PerformMerlinGetProductTask: \d+\.\d\d ms", lines[1]);
        }

        [Fact]
        public void EntityFrameworkAndDbManagerReadTheSameProducts()
        {
            using (var context = new ProductEntities())
            using (var manager = new DbManager(connectionStringName: "merlinConnectionString"))
            {
                // Both reads order by ProductID so that mapped[i] and entities[i] are the same
                // product.
                var entities = context.Products.OrderBy(product => product.ProductID).ToList();
                var mapped = manager.SetCommand("SELECT * FROM Production.Product ORDER BY ProductID").ExecuteList<Product>();

                Assert.Equal(mapped.Count, entities.Count);
                Assert.Contains(entities, product => product.ProductID == 250);
                // Every public property of Product is compared pair by pair, so a column that
                // either side maps differently fails here.
                foreach (var property in typeof(Product).GetProperties())
                    for (int i = 0; i < entities.Count; i++)
                        Assert.Equal(property.GetValue(mapped[i]), property.GetValue(entities[i]));
            }
        }
    }
}

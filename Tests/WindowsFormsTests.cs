/*
 * Checks WindowsFormsExample against its database: DbHelper's product and unit queries, saving an
 * edited product and restoring it, the product's validation rules, and that MainForm fills its
 * grid and name box.
 */
using System.Linq;
using System.Windows.Forms;
using WindowsFormsExample;
using WindowsFormsExample.Database;
using Xunit;

namespace Tests
{
    public class WindowsFormsTests
    {
        [Fact]
        public void EveryProductMapsWithItsNullColumns()
        {
            var products = DbHelper.GetProducts();

            Assert.Equal(6, products.Count);
            var frame = products.Single(product => product.Id == 250);
            // Comparing two object arrays checks all eight fields in one assertion. 352.14m and
            // 2.24m are decimals, so the mapped values must be decimals too.
            Assert.Equal(new object[] { "Road Frame - Blue, 52", true, "Blue", 500, 352.14m, 2.24m, "CM", 14 },
                new object[] { frame.Name, frame.MakeFlag, frame.Color, frame.SafetyStockLevel, frame.StandardCost, frame.Weight, frame.SizeUnitMeasureCode, frame.ProductSubcategoryId });
            var bearing = products.Single(product => product.Id == 1);
            Assert.Null(bearing.Color);
            Assert.Null(bearing.Weight);
            Assert.Null(bearing.SellEndDate);
            Assert.Equal("Centimeter", DbHelper.GetUnitMeasures().Single(unit => unit.UnitMeasureCode == "CM").Name);
        }

        [Fact]
        public void UpdateProductSavesTheEditAsTyped()
        {
            var original = DbHelper.GetProducts().Single(product => product.Id == 712);
            // The edit goes on a clone so that original keeps the saved values for the restore in
            // finally; the assertion on original.Name confirms it. The apostrophes check that the
            // name is saved exactly as typed.
            var edit = original.Clone();
            edit.Name = "O'Neil's Cap";
            edit.MakeFlag = true;
            edit.Color = "Red";
            try
            {
                DbHelper.UpdateProduct(edit);

                var saved = DbHelper.GetProducts().Single(product => product.Id == 712);
                Assert.Equal(new object[] { "O'Neil's Cap", true, "Red" }, new object[] { saved.Name, saved.MakeFlag, saved.Color });
                Assert.Equal("Cycling Cap", original.Name);
            }
            finally
            {
                DbHelper.UpdateProduct(original);
            }
            // After the restore MakeFlag reads false again, so the bit column round-trips false as
            // well as true.
            Assert.False(DbHelper.GetProducts().Single(product => product.Id == 712).MakeFlag);

            // Saving product 1 unchanged must keep its null color null.
            DbHelper.UpdateProduct(DbHelper.GetProducts().Single(product => product.Id == 1));
            Assert.Null(DbHelper.GetProducts().Single(product => product.Id == 1).Color);
        }

        [Fact]
        public void RulesRefuseAnEmptyNameAndAStockLevelOutsideOneToAThousand()
        {
            var product = DbHelper.GetProducts()[0].Clone();
            Assert.True(product.IsValid);

            product.Name = "";
            product.SafetyStockLevel = 0;
            Assert.False(product.IsValid);
            Assert.Equal("Name is required.", product["Name"]);
            // Zero breaks the stock rule, 1,001 breaks it and 1,000 passes, so the accepted range
            // ends at 1,000 inclusive.
            Assert.Equal("Safety stock level must be with 0 and 1,000.", product["SafetyStockLevel"]);

            product.Name = "Bearing";
            product.SafetyStockLevel = 1001;
            Assert.False(product.IsValid);
            product.SafetyStockLevel = 1000;
            Assert.True(product.IsValid);
        }

        [Fact]
        public void MainFormListsTheProductsAndEditsTheSelectedOne()
        {
            using (var form = new MainForm())
            {
                form.Show();
                // DoEvents gives pending window messages a chance to run before the controls are
                // read.
                Application.DoEvents();

                Assert.Equal(6, ((DataGridView)form.Controls["productsGrid"]).Rows.Count);
                Assert.Equal("Bearing Ball", form.Controls["nameTextBox"].Text);
            }
        }
    }
}

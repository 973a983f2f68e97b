/*
 * Wraps the database calls the forms use. Each query method opens its own DbManager in a using
 * block, runs one SQL statement and returns a list, so no connection state is shared between
 * calls. GetColors builds its list in memory instead of querying. UpdateProduct writes an edited
 * ProductInfo back through an UPDATE statement built as text, with EscapeSql doubling single
 * quotes in the string values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Merlin.Data;
using WindowsFormsExample.Entities;

namespace WindowsFormsExample.Database
{
    public static class DbHelper
    {
        public static IList<ProductInfo> GetProducts()
        {
            using(var dbManager = new DbManager())
            {
                // The list is returned from inside the using block, so the manager is disposed
                // only after ExecuteList has produced the list.
                return dbManager.SetCommand("SELECT * FROM Production.Product").ExecuteList<ProductInfo>();
            }
        }

        public static IList<UnitMeasureView> GetUnitMeasures()
        {
            using(var dbManager = new DbManager())
            {
                return dbManager.SetCommand("SELECT * FROM Production.UnitMeasure").ExecuteList<UnitMeasureView>();
            }
        }

        // To follow pattern of pulling combo data from the database, we would
        // have a table called ProductColors. In this example, we don't have
        // one, so create values in code.
        public static IList<ColorView> GetColors()
        {
            // Name and value are identical in each entry, and a new list is created on every call.
            var colors = new List<ColorView>
            {
                new ColorView("Black", "Black"), 
                new ColorView("Blue", "Blue"),
                new ColorView("Grey", "Grey"),
                new ColorView("Multi", "Multi"),
                new ColorView("Red", "Red"),
                new ColorView("Silver", "Silver"),
                new ColorView("Silver/Black", "Silver/Black"),
                new ColorView("White", "White"),
                new ColorView("Yellow", "Yellow")
            };

            return colors;
        }

        public static void UpdateProduct(ProductInfo productInfo)
        {
            using (var dbManager = new DbManager())
            {
                // Only Name, ProductNumber, MakeFlag, Color and SafetyStockLevel are written, and
                // the row is matched on Id. A null Color becomes the NULL literal. A null Name or
                // ProductNumber comes back from EscapeSql as null and concatenates as an empty
                // quoted string.
                dbManager.SetCommand(CommandType.Text,
                                     "UPDATE Production.Product" +
                                     " SET Name = '" + EscapeSql(productInfo.Name) + "', " +
                                     "ProductNumber = '" + EscapeSql(productInfo.ProductNumber) + "', " +
                                     "MakeFlag = '" + productInfo.MakeFlag + "', " +
                                     "Color = " + (productInfo.Color == null ? "NULL" : "'" + EscapeSql(productInfo.Color) + "'") + ", " +
                                     "SafetyStockLevel = " + productInfo.SafetyStockLevel +
                                     " WHERE ProductId = " + productInfo.Id
                                     ).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Doubles each single quote so it stays inside a quoted literal, for example Men's becomes
        /// Men''s; null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}

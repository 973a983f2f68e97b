/*
 * Product carries one row of the Production.Product table as a plain object. Entity Framework uses
 * it as its entity type, and Merlin fills it through Map, which copies each column into the
 * property of the same name. Nullable properties are paired with the GetNullable reads in Map, and
 * all other properties use the plain typed getters.
 */
namespace MerlinversusEF
{
    using System;
    using System.Data;
    using Merlin.Data;
    using Merlin.Data.Mapping;

    using System.ComponentModel.DataAnnotations.Schema;
    
    /// <summary>
    /// Map is implemented explicitly, so it can be called only through an IMapDataRecord reference,
    /// never directly on a Product variable.
    /// </summary>
    public class Product : IMapDataRecord
    {
        public int ProductID { get; set; }
        public string Name { get; set; }
        public string ProductNumber { get; set; }
        public bool MakeFlag { get; set; }
        public bool FinishedGoodsFlag { get; set; }
        public string Color { get; set; }
        public short SafetyStockLevel { get; set; }
        public short ReorderPoint { get; set; }
        public decimal StandardCost { get; set; }
        public decimal ListPrice { get; set; }
        public string Size { get; set; }
        public string SizeUnitMeasureCode { get; set; }
        public string WeightUnitMeasureCode { get; set; }
        /// <summary>
        /// Weight, ProductSubcategoryID, ProductModelID, SellEndDate and DiscontinuedDate are
        /// Nullable, matching the GetNullable reads used for them in Map.
        /// </summary>
        public Nullable<decimal> Weight { get; set; }
        public int DaysToManufacture { get; set; }
        public string ProductLine { get; set; }
        public string Class { get; set; }
        public string Style { get; set; }
        public Nullable<int> ProductSubcategoryID { get; set; }
        public Nullable<int> ProductModelID { get; set; }
        public System.DateTime SellStartDate { get; set; }
        public Nullable<System.DateTime> SellEndDate { get; set; }
        public Nullable<System.DateTime> DiscontinuedDate { get; set; }
        /// <summary>
        /// The lowercase name matches the "rowguid" column name that Map reads.
        /// </summary>
        public System.Guid rowguid { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        /// <summary>
        /// Each value is looked up by a column-name string, so these names must match the columns
        /// in the result set; the SELECT * queries in Samples supply all of them.
        /// </summary>
        void IMapDataRecord.Map(IDataRecord record)
        {
            this.ProductID = record.GetInt32("ProductID");
            this.Name = record.GetString("Name");
            this.ProductNumber = record.GetString("ProductNumber");
            this.MakeFlag = record.GetBoolean("MakeFlag");
            this.FinishedGoodsFlag = record.GetBoolean("FinishedGoodsFlag");
            // Color, Size, the unit codes, ProductLine, Class and Style are read with
            // GetNullableString, while Name and ProductNumber use GetString.
            this.Color = record.GetNullableString("Color");
            // GetInt16 matches the short type of SafetyStockLevel and ReorderPoint, so no cast is
            // needed.
            this.SafetyStockLevel = record.GetInt16("SafetyStockLevel");
            this.ReorderPoint = record.GetInt16("ReorderPoint");
            this.StandardCost = record.GetDecimal("StandardCost");
            this.ListPrice = record.GetDecimal("ListPrice");
            this.Size = record.GetNullableString("Size");
            this.SizeUnitMeasureCode = record.GetNullableString("SizeUnitMeasureCode");
            this.WeightUnitMeasureCode = record.GetNullableString("WeightUnitMeasureCode");
            this.Weight = record.GetNullableDecimal("Weight");
            this.DaysToManufacture = record.GetInt32("DaysToManufacture");
            this.ProductLine = record.GetNullableString("ProductLine");
            this.Class = record.GetNullableString("Class");
            this.Style = record.GetNullableString("Style");
            this.ProductSubcategoryID = record.GetNullableInt32("ProductSubcategoryID");
            this.ProductModelID = record.GetNullableInt32("ProductModelID");
            this.SellStartDate = record.GetDateTime("SellStartDate");
            this.SellEndDate = record.GetNullableDateTime("SellEndDate");
            this.DiscontinuedDate = record.GetNullableDateTime("DiscontinuedDate");
            this.rowguid = record.GetGuid("rowguid");
            this.ModifiedDate = record.GetDateTime("ModifiedDate");
        }
    }
}

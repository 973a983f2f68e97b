/*
 * Read-only projection of a product row for display. Map fills a subset of the ProductInfo columns
 * by name, and each property exposes its field through a getter only. The shared columns are read
 * the same way ProductInfo reads them, including the Int16 read of ReorderPoint and the
 * RoundDecimalPoints(2) step on StandardCost, so both types give equal values for one row.
 */
using Merlin.Data;
using Merlin.Data.Mapping;
using System;
using System.Text;

using Merlin.Core;
using System.Data;

namespace WindowsFormsExample.Entities
{
    public class ProductView : IMapDataRecord
    {
        private int _id;
        private string _name;
        private string _productNumber;
        private bool _makeFlag;
        private string _color;
        private int _reorderPoint;
        private decimal _standardCost;
        private decimal _listPrice;
        private string _size;
        private decimal? _weight;
        private DateTime _sellStartDate;
        private DateTime? _sellEndDate;

        /// <summary>
        /// With no public constructor and no setters, values enter only through Map.
        /// </summary>
        private ProductView() { }

        public int Id { get { return _id; } }

        public string Name { get { return _name; } }

        public string ProductNumber { get { return _productNumber; } }

        public bool MakeFlag { get { return _makeFlag; } }

        public string Color { get { return _color; } }

        public int ReorderPoint { get { return _reorderPoint; } }

        public decimal StandardCost { get { return _standardCost; } }

        public decimal ListPrice { get { return _listPrice; } }

        public string Size { get { return _size; } }

        public decimal? Weight { get { return _weight; } }

        public DateTime SellStartDate { get { return _sellStartDate; } }

        public DateTime? SellEndDate { get { return _sellEndDate; } }

        /// <summary>
        /// Reads only the twelve columns this view keeps. The record may carry more, since every
        /// read is by name and none is by position.
        /// </summary>
        void IMapDataRecord.Map(IDataRecord record)
        {
            _id = record.GetInt32("ProductID");
            _name = record.GetString("Name");
            _productNumber = record.GetString("ProductNumber");
            _makeFlag = record.GetBoolean("MakeFlag");
            _color = record.GetNullableString("Color");
            _reorderPoint = record.GetInt16("ReorderPoint");
            _standardCost = record.GetDecimal("StandardCost").RoundDecimalPoints(2);
            _listPrice = record.GetDecimal("ListPrice");
            _size = record.GetNullableString("Size");
            _weight = record.GetNullableDecimal("Weight");
            _sellStartDate = record.GetDateTime("SellStartDate");
            _sellEndDate = record.GetNullableDateTime("SellEndDate");
        }
    }
}

/*
 * Editable product entity. Map fills its fields from a data record by column name, and the public
 * setters route changes through SetProperty from BindingBase. OnCreateRules adds validation rules
 * to those of the base class, and Clone makes a field-by-field copy. Map and Clone write the
 * backing fields directly, so they bypass SetProperty. Id has no setter and is set only by Map or
 * by copying, which keeps an edited copy tied to the same row when DbHelper.UpdateProduct builds
 * its WHERE clause from it.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Merlin.Core;
using Merlin.Core.ComponentModel;
using Merlin.Core.Validations;
using Merlin.Data;
using System.Data;
using Merlin.Data.Mapping;

namespace WindowsFormsExample.Entities
{
    public class ProductInfo : BindingBase, ICloneable<ProductInfo>, ICloneable, IMapDataRecord
    {
        /// <summary>
        /// Each field matches one column read in Map. The value-type fields declared nullable
        /// (decimal?, int?, DateTime?) are exactly those read with a GetNullable call, and string
        /// fields read that way may hold null.
        /// </summary>
        private int _id;
        private string _name;
        private string _productNumber;
        private bool _makeFlag;
        private bool _finishedGoodsFlag;
        private string _color;
        private int _safetyStockLevel;
        private int _reorderPoint;
        private decimal _standardCost;
        private decimal _listPrice;
        private string _size;
        private string _sizeUnitMeasureCode;
        private string _weightUnitMeasureCode;
        private decimal? _weight;
        private int _daysToManufacture;
        private string _productLine;
        private string _class;
        private string _style;
        private int? _productSubcategoryId;
        private int? _productModelId;
        private DateTime _sellStartDate;
        private DateTime? _sellEndDate;
        private DateTime? _discontinuedDate;

        /// <summary>
        /// Read-only to callers and assigned only inside Map and the clone, because it identifies
        /// the row that UpdateProduct targets.
        /// </summary>
        public int Id { get { return _id; } }

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        public string ProductNumber
        {
            get { return _productNumber; }
            set { SetProperty(ref _productNumber, value); }
        }

        public bool MakeFlag
        {
            get { return _makeFlag; }
            set { SetProperty(ref _makeFlag, value); }
        }

        public bool FinishedGoodsFlag
        {
            get { return _finishedGoodsFlag; }
            set { SetProperty(ref _finishedGoodsFlag, value); }
        }

        public string Color
        {
            get { return _color; }
            set { SetProperty(ref _color, value); }
        }

        public int SafetyStockLevel
        {
            get { return _safetyStockLevel; }
            set { SetProperty(ref _safetyStockLevel, value); }
        }

        public int ReorderPoint
        {
            get { return _reorderPoint; }
            set { SetProperty(ref _reorderPoint, value); }
        }

        public decimal StandardCost
        {
            get { return _standardCost; }
            set { SetProperty(ref _standardCost, value); }
        }

        public decimal ListPrice
        {
            get { return _listPrice; }
            set { SetProperty(ref _listPrice, value); }
        }

        public string Size
        {
            get { return _size; }
            set { SetProperty(ref _size, value); }
        }

        public string SizeUnitMeasureCode
        {
            get { return _sizeUnitMeasureCode; }
            set { SetProperty(ref _sizeUnitMeasureCode, value); }
        }

        public string WeightUnitMeasureCode
        {
            get { return _weightUnitMeasureCode; }
            set { SetProperty(ref _weightUnitMeasureCode, value); }
        }

        public decimal? Weight
        {
            get { return _weight; }
            set { SetProperty(ref _weight, value); }
        }

        public int DaysToManufacture
        {
            get { return _daysToManufacture; }
            set { SetProperty(ref _daysToManufacture, value); }
        }

        public string ProductLine
        {
            get { return _productLine; }
            set { SetProperty(ref _productLine, value); }
        }

        public string Class
        {
            get { return _class; }
            set { SetProperty(ref _class, value); }
        }

        public string Style
        {
            get { return _style; }
            set { SetProperty(ref _style, value); }
        }

        public int? ProductSubcategoryId
        {
            get { return _productSubcategoryId; }
            set { SetProperty(ref _productSubcategoryId, value); }
        }

        public int? ProductModelId
        {
            get { return _productModelId; }
            set { SetProperty(ref _productModelId, value); }
        }

        public DateTime SellStartDate
        {
            get { return _sellStartDate; }
            set { SetProperty(ref _sellStartDate, value); }
        }

        public DateTime? SellEndDate
        {
            get { return _sellEndDate; }
            set { SetProperty(ref _sellEndDate, value); }
        }

        public DateTime? DiscontinuedDate
        {
            get { return _discontinuedDate; }
            set { SetProperty(ref _discontinuedDate, value); }
        }

        /// <summary>
        /// Reads every column by name from the current record, so the order of columns in the query
        /// does not matter. SafetyStockLevel and ReorderPoint are read as Int16 and widened to int,
        /// while DaysToManufacture is read as Int32. Optional columns go through the GetNullable
        /// readers, which leave the matching field null.
        /// </summary>
        void IMapDataRecord.Map(IDataRecord record)
        {
            _id = record.GetInt32("ProductID");
            _name = record.GetString("Name");
            _productNumber = record.GetString("ProductNumber");
            _makeFlag = record.GetBoolean("MakeFlag");
            _finishedGoodsFlag = record.GetBoolean("FinishedGoodsFlag");
            _color = record.GetNullableString("Color");
            _safetyStockLevel = record.GetInt16("SafetyStockLevel");
            _reorderPoint = record.GetInt16("ReorderPoint");
            // StandardCost is passed through RoundDecimalPoints(2) before it is stored, whereas
            // ListPrice is kept as read.
            _standardCost = record.GetDecimal("StandardCost").RoundDecimalPoints(2);
            _listPrice = record.GetDecimal("ListPrice");
            _size = record.GetNullableString("Size");
            _sizeUnitMeasureCode = record.GetNullableString("SizeUnitMeasureCode");
            _weightUnitMeasureCode = record.GetNullableString("WeightUnitMeasureCode");
            _weight = record.GetNullableDecimal("Weight");
            _daysToManufacture = record.GetInt32("DaysToManufacture");
            _productLine = record.GetNullableString("ProductLine");
            _class = record.GetNullableString("Class");
            _style = record.GetNullableString("Style");
            _productSubcategoryId = record.GetNullableInt32("ProductSubcategoryID");
            _productModelId = record.GetNullableInt32("ProductModelID");
            _sellStartDate = record.GetDateTime("SellStartDate");
            _sellEndDate = record.GetNullableDateTime("SellEndDate");
            _discontinuedDate = record.GetNullableDateTime("DiscontinuedDate");
        }

        /// <summary>
        /// Extends the base rule list instead of replacing it. Each SimpleRule pairs a property
        /// name and a message with a lambda that returns true when the current value is acceptable.
        /// </summary>
        protected override List<IBusinessRule> OnCreateRules()
        {
            var rules = base.OnCreateRules();

            rules.Add(new SimpleRule("Name", "Name is required.", () => { return !Name.IsNullOrEmpty(); }));
            rules.Add(new SimpleRule("ProductNumber", "Product number is required.", () => { return !ProductNumber.IsNullOrEmpty(); }));
            // The check accepts 1 through 1000: 0 and 1001 fail, while 1 and 1000 pass.
            rules.Add(new SimpleRule("SafetyStockLevel", "Safety stock level must be with 0 and 1,000.", () => { return SafetyStockLevel > 0 && SafetyStockLevel < 1001; }));

            return rules;
        }

        /// <summary>
        /// Typed wrapper over the explicit ICloneable.Clone; the cast cannot fail because that
        /// method always constructs a ProductInfo.
        /// </summary>
        public ProductInfo Clone()
        {
            return (ProductInfo)((ICloneable)this).Clone();
        }

        /// <summary>
        /// Copies all 23 declared fields, including _id, which cannot be set otherwise. Setting a
        /// property on the copy replaces only the copy's field, so the original is unchanged. Any
        /// state held by BindingBase comes from the new instance's own construction, not from this
        /// object.
        /// </summary>
        object ICloneable.Clone()
        {
            var productInfo = new ProductInfo
            {
                _id = this._id,
                _name = this._name,
                _productNumber = this._productNumber,
                _makeFlag = this._makeFlag,
                _finishedGoodsFlag = this._finishedGoodsFlag,
                _color = this._color,
                _safetyStockLevel = this._safetyStockLevel,
                _reorderPoint = this._reorderPoint
            };

            productInfo._standardCost = _standardCost;
            productInfo._listPrice = _listPrice;
            productInfo._size = _size;
            productInfo._sizeUnitMeasureCode = _sizeUnitMeasureCode;
            productInfo._weightUnitMeasureCode = _weightUnitMeasureCode;
            productInfo._weight = _weight;
            productInfo._daysToManufacture = _daysToManufacture;
            productInfo._productLine = _productLine;
            productInfo._class = _class;
            productInfo._style = _style;
            productInfo._productSubcategoryId = _productSubcategoryId;
            productInfo._productModelId = _productModelId;
            productInfo._sellStartDate = _sellStartDate;
            productInfo._sellEndDate = _sellEndDate;
            productInfo._discontinuedDate = _discontinuedDate;

            return productInfo;
        }
    }
}

/*
 * Read-only unit-of-measure pair filled from a data record. Map copies the code and name columns
 * into private fields, and the private constructor leaves Map as the only way to set them.
 */
using System.Text;

using Merlin.Core;
using Merlin.Data;
using Merlin.Data.Mapping;
using System.Data;

namespace WindowsFormsExample.Entities
{
    public class UnitMeasureView : IMapDataRecord
    {
        private string _unitMeasureCode;
        private string _name;

        private UnitMeasureView()
        {
        }

        public string UnitMeasureCode { get { return _unitMeasureCode; } }

        public string Name { get { return _name; } }

        void IMapDataRecord.Map(IDataRecord record)
        {
            _unitMeasureCode = record.GetString("UnitMeasureCode");
            _name = record.GetString("Name");
        }
    }
}

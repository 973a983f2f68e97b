using System.Data;

namespace Merlin.Data.Mapping
{
    /// <summary>
    /// An object that fills itself from one record; DbManager builds it, private constructor and
    /// all, and hands it each row.
    /// </summary>
    public interface IMapDataRecord
    {
        void Map(IDataRecord record);
    }
}

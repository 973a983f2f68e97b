/*
 * Holds one row of a person query as a read-only object. Map takes a data record and copies named
 * columns into private fields, which the get-only properties then expose. Nothing else in the
 * class sets the fields, so a PersonView shows only what Map copied from one record.
 */
using System;
using System.Data;
using Merlin.Data.Mapping;

namespace DataMappingExamples {

    public class PersonView : IMapDataRecord {

        private int _id;
        private String _personType;
        private Boolean _nameStyle;
        private String _title;
        private String _firstName;
        private String _middleName;
        private String _lastName;
        private String _suffix;
        private int _emailPromotion;
        private DateTime _modifiedDate;

        /// <summary>
        /// Private, so other classes cannot create a PersonView with new.
        /// </summary>
        private PersonView() {
        }


        public int Id { get { return _id; } }

        public String PersonType { get { return _personType; } }

        public Boolean NameStyle { get { return _nameStyle; } }

        public String Title { get { return _title; } }

        public String FirstName { get { return _firstName; } }

        public String MiddleName { get { return _middleName; } }

        public String LastName { get { return _lastName; } }

        public String Suffix { get { return _suffix; } }

        public int EmailPromotion { get { return _emailPromotion; } }

        public DateTime ModifiedDate { get { return _modifiedDate; } }

        /// <summary>
        /// Explicit interface implementation, so it is callable only through an IMapDataRecord
        /// reference. Columns are read by name, so the result set must include all ten of these
        /// columns.
        /// </summary>
        void IMapDataRecord.Map(IDataRecord record) {
            _id = record.GetInt32("BusinessEntityID");
            _personType = record.GetString("PersonType");
            _nameStyle = record.GetBoolean("NameStyle");
            _title = record.GetNullableString("Title");
            _firstName = record.GetString("FirstName");
            _middleName = record.GetNullableString("MiddleName");
            _lastName = record.GetString("LastName");
            _suffix = record.GetNullableString("Suffix");
            _emailPromotion = record.GetInt32("EmailPromotion");
            _modifiedDate = record.GetDateTime("ModifiedDate");
        }

    }
}

/*
 * Defines a person record with a first name, last name and age. Its setters go through SetProperty
 * from BindingBase, and its validation rules are added to the base rule list. Instances come only
 * from New, which fills the fields directly. CompareTo orders people by name and then by age, and
 * ToString prints the full name.
 */
using System;
using System.Collections.Generic;
using Merlin.Core.ComponentModel;
using Merlin.Core.Validations;

namespace BindingBaseExamples
{
    public class PersonInfo : BindingBase, IComparable<PersonInfo>
    {
        #region New Method

        private PersonInfo()
        {
            // Prevent direct creation
        }

        /// <summary>
        /// Writes the backing fields rather than the properties, so SetProperty is not called
        /// during construction. No argument is checked here: a null or empty name, or an age of
        /// zero or less, shows up only through the rules.
        /// </summary>
        public static PersonInfo New(string firstName, string lastName, int age)
        {
            PersonInfo person = new PersonInfo
            {
                _firstName = firstName,
                _lastName = lastName,
                _age = age
            };

            return person;
        }

        #endregion

        #region Properties

        private int _age;
        private string _firstName;
        private string _lastName;

        public string FirstName
        {
            get { return _firstName; }
            set { SetProperty(ref _firstName, value); }
        }

        public string LastName
        {
            get { return _lastName; }
            set { SetProperty(ref _lastName, value); }
        }

        public int Age
        {
            get { return _age; }
            set { SetProperty(ref _age, value); }
        }

        #endregion

        #region BindingBase Overrides

        /// <summary>
        /// Extends the base list rather than replacing it. Each lambda reads its backing field when
        /// the rule runs, so a rule checks the current value, not the value at creation.
        /// </summary>
        protected override List<IBusinessRule> OnCreateRules()
        {
            var list = base.OnCreateRules();
            // Add your business rules
            list.Add(new SimpleRule("FirstName", "First name is required.", () => !String.IsNullOrEmpty(this._firstName)));
            list.Add(new SimpleRule("LastName", "Last name is required.", () => !String.IsNullOrEmpty(this._lastName)));
            list.Add(new SimpleRule("Age", "Age must be greater than zero.", () => this._age > 0));

            return list;
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            return $"{_firstName} {_lastName}";
        }

        /// <summary>
        /// Orders by first name, then last name, then age, and a null other sorts first. For
        /// example, Anna Miller 45 against Anna Miller 50 ties on both names, and 45.CompareTo(50)
        /// gives a negative result.
        /// </summary>
        public int CompareTo(PersonInfo other)
        {
            if (other == null) return 1;
            int result = String.Compare(_firstName, other.FirstName);
            if (result == 0) result = String.Compare(_lastName, other.LastName);
            return result != 0 ? result : _age.CompareTo(other.Age);
        }

        #endregion
    }
}

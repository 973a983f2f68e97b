/*
 * Models a person with a first name, last name and age for the list samples. Instances can only be
 * built through New because the constructor is private. The properties write through SetProperty
 * from BindingBase. OnCreateRules adds one validation rule per field, and CompareTo orders people
 * by first name, then last name, then age.
 */
using System.Collections.Generic;
using Merlin.Core.ComponentModel;
using Merlin.Core.Validations;

namespace BindingListViewExamples
{
    public class PersonInfo : BindingBase, System.IComparable<PersonInfo>
    {
        #region Fields

        private int _age;
        private string _firstName;
        private string _lastName;

        #endregion

        private PersonInfo()
        {
        }

        public static PersonInfo New(string firstName, string lastName, int age)
        {
            // The fields are set directly rather than through the properties, so SetProperty is
            // not called while the object is being built.
            var p = new PersonInfo
            {
                _firstName = firstName,
                _lastName = lastName,
                _age = age
            };

            return p;
        }

        #region Properties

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

        protected override List<IBusinessRule> OnCreateRules()
        {
            var rules = base.OnCreateRules();
            // Each rule's lambda reads the field when the rule is checked, not when it is created,
            // so later edits are judged by their current values.
            rules.Add(new SimpleRule("FirstName", "First name is required.", () => !string.IsNullOrEmpty(_firstName)));
            rules.Add(new SimpleRule("LastName", "Last name is required.", () => !string.IsNullOrEmpty(_lastName)));
            rules.Add(new SimpleRule("Age", "Age must be greater than zero.", () => _age > 0));
            return rules;
        }

        public override string ToString()
        {
            return _firstName + " " + _lastName;
        }

        public int CompareTo(PersonInfo other)
        {
            // A null other counts as smaller, so this instance sorts after it.
            if (other == null)
                return 1;

            int result = string.Compare(_firstName, other.FirstName);
            if (result == 0)
                result = string.Compare(_lastName, other.LastName);
            // For example, John Doe 38 against John Doe 30 ties on both names, so the result is
            // 38.CompareTo(30), which is positive.
            return result != 0 ? result : _age.CompareTo(other.Age);
        }
    }
}

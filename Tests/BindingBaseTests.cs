/*
 * Checks the PersonInfo samples of BindingBaseExamples. Most tests run a sample through Output.Of
 * and compare every printed line. The rest build people with PersonInfo.New and assert change
 * tracking, validation messages, notification and ordering directly.
 */
using System.Collections.Generic;
using System.Linq;
using BindingBaseExamples;
using Xunit;

namespace Tests
{
    public class BindingBaseTests
    {
        [Fact]
        public void NewPersonIsUnchangedAndValid()
        {
            // Output.Of splits on Environment.NewLine, so when the sample's last write ends its
            // line, each expected array ends with an empty string.
            Assert.Equal(new[] { "IsChanged: False", "IsValid: True", "" }, Output.Of(Samples.Sample01));
        }

        [Fact]
        public void SettersRaisePropertyChangedAndMarkChanged()
        {
            Assert.Equal(new[] { "Property changed: FirstName", "Property changed: LastName", "Property changed: Age",
                "IsChanged: True", "IsValid: True", "Error: ", "" }, Output.Of(Samples.Sample02));
        }

        [Fact]
        public void CancelEditRestoresValuesAndChangedState()
        {
            Assert.Equal(new[] { "First Name: Anna", "Last Name: Miller", "Age: 45", "IsChanged: False", "IsValid: True", "" },
                Output.Of(Samples.Sample03));
        }

        [Fact]
        public void SettersRaisePropertyChanging()
        {
            Assert.Equal(new[] { "Property changing: FirstName", "Property changing: LastName", "Property changing: Age",
                "IsChanged: True", "IsValid: True", "Error: ", "" }, Output.Of(Samples.Sample04));
        }

        [Fact]
        public void BrokenRulesMakeThePersonInvalidAndReportTheirMessages()
        {
            var person = PersonInfo.New("", "Miller", 0);

            Assert.False(person.IsValid);
            // Error joins the messages of the broken rules with Environment.NewLine, first name
            // before age here. The indexer gives one property's message, and an empty string
            // rather than null for a property with no broken rule.
            Assert.Equal("First name is required." + System.Environment.NewLine + "Age must be greater than zero.", person.Error);
            Assert.Equal("Age must be greater than zero.", person["Age"]);
            Assert.Equal("", person["LastName"]);

            person.FirstName = "Anna";
            person.Age = 1;
            Assert.True(person.IsValid);
        }

        [Fact]
        public void SettingTheSameValueChangesNothing()
        {
            var person = PersonInfo.New("Anna", "Miller", 45);
            // Any PropertyChanged raised for an equal value fails the test from inside the
            // handler.
            person.PropertyChanged += (sender, e) => Assert.Fail("raised for an equal value");

            person.FirstName = "Anna";

            Assert.False(person.IsChanged);
        }

        [Fact]
        public void PeopleSortByFirstNameLastNameThenAge()
        {
            var people = new List<PersonInfo> { PersonInfo.New("Anna", "Miller", 45), PersonInfo.New("Anna", "Miller", 30), PersonInfo.New("Adam", "Smith", 50) };

            people.Sort();

            // Ordering is by first name, then last name, then age. Adam sorts first, and the two
            // Anna Millers fall back to age, 30 before 45, which gives 50, 30, 45.
            Assert.Equal(new[] { 50, 30, 45 }, people.Select(person => person.Age));
            Assert.Equal(0, PersonInfo.New("Anna", "Miller", 45).CompareTo(PersonInfo.New("Anna", "Miller", 45)));
        }
    }
}

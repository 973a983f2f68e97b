/*
 * Checks the DataMappingExamples samples and ExecuteObject<PersonView> against the people table:
 * the printed lines, mapping asynchronously, and how null columns and an empty result come out.
 */
using System;
using System.Linq;
using DataMappingExamples;
using Merlin.Data;
using Xunit;

namespace Tests
{
    public class DataMappingTests
    {
        /// <summary>
        /// The expected line ends with a DateTime formatted in the current culture, the same text
        /// the sample has to print.
        /// </summary>
        private static readonly string Person = "1 Helena Varga " + new DateTime(2009, 1, 7);

        [Fact]
        public void ListsTenPeopleWithTitleOnlyWhereThereIsOne()
        {
            var lines = Output.Of(Samples.Sample01);
            Assert.Equal(11, lines.Length);
            Assert.Equal(new[] { "Ms. Helena Varga", " Tomas Lindqvist" }, lines.Take(2));
        }

        [Fact]
        public void MapsOnePerson()
        {
            Assert.Equal(new[] { Person, "" }, Output.Of(Samples.Sample02));
        }

        [Fact]
        public void MapsAsynchronously()
        {
            // Only non-empty lines are counted, so the trailing empty string doesn't count toward
            // the ten people.
            Assert.Equal(10, Output.Until(Samples.Sample03, "Ingrid Solberg").Count(line => line.Length > 0));
            Assert.Equal(Person, Output.Until(Samples.Sample04, Person)[0]);
            Assert.Equal(new[] { "Don't press any key yet!", Person, "Asynchronous execution complete." },
                Output.Until(Samples.Sample05, "Asynchronous execution complete.").Take(3));
        }

        [Fact]
        public void NullColumnsMapToNull()
        {
            using (var manager = new DbManager())
            {
                var person = manager.SetCommand("SELECT * FROM Person.Person WHERE BusinessEntityID = 2").ExecuteObject<PersonView>();
                Assert.Null(person.Title);
                Assert.Null(person.Suffix);
                Assert.Equal("R", person.MiddleName);
                // A query that returns no row gives null rather than an empty object.
                Assert.Null(manager.SetCommand("SELECT * FROM Person.Person WHERE BusinessEntityID = 0").ExecuteObject<PersonView>());
            }
        }
    }
}

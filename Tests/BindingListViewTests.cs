/*
 * Exercises BindingListView<PersonInfo> from Merlin.Core. Nine tests compare a sample's whole
 * console output through Output.Of. Two build a list directly: one checks how sorting and
 * filtering interact with the order of adding, and one checks how PersonInfo orders itself.
 */
using BindingListViewExamples;
using Merlin.Core.Collections.Generic;
using Xunit;

namespace Tests
{
    public class BindingListViewTests
    {
        [Fact]
        public void SortByNameAndRemoveSort()
        {
            // RemoveSort brings back the order the items were added in, here Milo before John.
            Assert.Equal(new[] { "Unsorted:", "", "Milo", "John", "", "Is sorted:True", "John", "Milo", "", "Is sorted:False", "Milo", "John", "" },
                Output.Of(Samples.Sample01));
        }

        [Fact]
        public void SortByAgeAndRemoveSort()
        {
            Assert.Equal(new[] { "Unsorted:", "", "45", "38", "", "Sorted:", "", "38", "45", "", "Unsorted:", "", "45", "38", "" },
                Output.Of(Samples.Sample02));
        }

        [Fact]
        public void AddNewBuildsAnEmptyPersonThroughThePrivateConstructor()
        {
            Assert.Equal(new[] { "New person added.", "1", "" }, Output.Of(Samples.Sample03));
        }

        [Fact]
        public void ListChangedReportsAddEditAndDelete()
        {
            Assert.Equal(new[] { "ListChangedTypeItemAdded", "List count: 1", "ListChangedTypeItemChanged",
                "Index removed: 0", "ListChangedTypeItemDeleted", "List count: 0", "" }, Output.Of(Samples.Sample04));
        }

        [Fact]
        public void FilterKeepsTheDotInTheValue()
        {
            Assert.Equal(new[] { "1", "2", "" }, Output.Of(Samples.Sample05));
        }

        [Fact]
        public void FilterPredicateShowsOnlyMatches()
        {
            Assert.Equal(new[] { "Milo Brandt", "" }, Output.Of(Samples.Sample06));
        }

        [Fact]
        public void IsChangedFollowsTheItemsEditCycle()
        {
            Assert.Equal(new[] { "New person added.", "Is changed: False", "Is changed: True", "Is changed: False", "" },
                Output.Of(Samples.Sample07));
        }

        [Fact]
        public void RemoveAtReportsTheIndex()
        {
            Assert.Equal(new[] { "Removing row at index 1.", "ItemDeleted", "2", "" }, Output.Of(Samples.Sample08));
        }

        [Fact]
        public void AddNewTakesTheHandlersObject()
        {
            Assert.Equal(new[] { "ListChangedTypeReset", "ListChangedTypeItemAdded", "1", "Milo Brandt 45", "" }, Output.Of(Samples.Sample09));
        }

        [Fact]
        public void ItemsAddedWhileSortedAndFilteredKeepTheirPlaceInTheOrderOfAdding()
        {
            // The collection initializer calls Add, so Milo is first in adding order.
            var list = new BindingListView<PersonInfo> { PersonInfo.New("Milo", "Brandt", 45) };
            list.Sort = "FirstName";
            list.Filter = "LastName=Doe";
            list.Add(PersonInfo.New("John", "Doe", 38));
            list.Add(PersonInfo.New("Adam", "Doe", 20));

            // Removing the filter keeps the sort. All three people come back in first-name order,
            // including the two added while the filter hid Milo.
            list.RemoveFilter();
            Assert.Equal(new[] { "Adam", "John", "Milo" }, System.Linq.Enumerable.Select(list, p => p.FirstName));
            // Without a sort the list falls back to adding order: Milo from the initializer, then
            // John, then Adam.
            list.RemoveSort();
            Assert.Equal(new[] { "Milo", "John", "Adam" }, System.Linq.Enumerable.Select(list, p => p.FirstName));
        }

        [Fact]
        public void PeopleSortByFirstNameLastNameThenAge()
        {
            var people = new System.Collections.Generic.List<PersonInfo> { PersonInfo.New("John", "Doe", 38), PersonInfo.New("John", "Doe", 20), PersonInfo.New("Adam", "Doe", 50) };

            people.Sort();

            // All three share the last name, and both Johns tie on first name as well, so age
            // decides between them. Adam (50) comes first, then John 20 before John 38.
            Assert.Equal(new[] { 50, 20, 38 }, System.Linq.Enumerable.Select(people, p => p.Age));
            Assert.Equal(0, PersonInfo.New("John", "Doe", 38).CompareTo(PersonInfo.New("John", "Doe", 38)));
        }
    }
}

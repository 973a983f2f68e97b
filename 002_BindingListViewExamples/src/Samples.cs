/*
 * Shows how BindingListView<PersonInfo> behaves: sorting by a property name given as a string,
 * filtering by a string expression or by a predicate, the AddingNew, ListChanged and RemovingItem
 * events, and edit sessions on items. Each sample builds its own list and writes to the console.
 * The samples share no state and can run in any order, but Main calls only Sample01.
 */
using System;
using Merlin.Core.ComponentModel;
using Merlin.Core.Collections.Generic;

namespace BindingListViewExamples
{
    public static class Samples
    {
        /// <summary>
        /// Prints the first names unsorted, then sorted by FirstName, then after RemoveSort, and
        /// shows IsSorted after each of the last two steps.
        /// </summary>
        public static void Sample01()
        {
            var list = new BindingListView<PersonInfo>
            {
                PersonInfo.New("Milo", "Brandt", 45),
                PersonInfo.New("John", "Doe", 38)
            };

            Console.WriteLine("Unsorted:" + Environment.NewLine);
            list.ForEach(p => Console.WriteLine(p.FirstName));

            // The sort names the property as a string, so renaming FirstName in PersonInfo means
            // this text must change too.
            list.Sort = "FirstName";

            Console.WriteLine(Environment.NewLine + "Is sorted:" + list.IsSorted);
            list.ForEach(p => Console.WriteLine(p.FirstName));

            list.RemoveSort();
            Console.WriteLine(Environment.NewLine + "Is sorted:" + list.IsSorted);
            list.ForEach(p => Console.WriteLine(p.FirstName));
        }

        public static void Sample02()
        {
            // The ages 45 and 38 are added in descending order, so sorting by Age has something to
            // reorder.
            var personInfoList = new BindingListView<PersonInfo>
            {
                PersonInfo.New("Milo", "Brandt", 45),
                PersonInfo.New("John", "Doe", 38)
            };

            Console.WriteLine("Unsorted:" + Environment.NewLine);
            personInfoList.ForEach(p => Console.WriteLine(p.Age));

            Console.WriteLine(Environment.NewLine + "Sorted:" + Environment.NewLine);
            personInfoList.Sort = "Age";
            personInfoList.ForEach(p => Console.WriteLine(p.Age));

            Console.WriteLine(Environment.NewLine + "Unsorted:" + Environment.NewLine);
            personInfoList.RemoveSort();
            personInfoList.ForEach(p => Console.WriteLine(p.Age));
        }

        public static void Sample03()
        {
            var personInfoList = new BindingListView<PersonInfo>();
            // This handler only logs and leaves e.NewObject unset, unlike the handler in Sample09.
            personInfoList.AddingNew += (sender, e) => Console.WriteLine("New person added.");
            personInfoList.AddNew();
            Console.WriteLine(personInfoList.Count);
        }

        public static void Sample04()
        {
            var personInfoList = new BindingListView<PersonInfo>();
            // The handlers are attached before any change, so the add, the edit on item 0 and
            // RemoveAt(0) can all reach them.
            personInfoList.ListChanged +=
                (sender, e) => Console.WriteLine("ListChangedType" + e.ListChangedType);
            personInfoList.RemovingItem += (sender, e) => Console.WriteLine("Index removed: " + e.Index);

            personInfoList.Add(PersonInfo.New("Milo", "Brandt", 45));
            Console.WriteLine("List count: " + personInfoList.Count);

            // The rename happens inside a BeginEdit and EndEdit pair on the item itself.
            personInfoList[0].BeginEdit();
            personInfoList[0].FirstName = "Mylo";
            personInfoList[0].EndEdit();

            personInfoList.RemoveAt(0);
            Console.WriteLine("List count: " + personInfoList.Count);
        }

        public static void Sample05()
        {
            var list = new BindingListView<PersonInfo>
            {
                PersonInfo.New("Milo.Vance", "Brandt", 45),
                PersonInfo.New("John", "Doe", 38)
            };

            // The filter text compares FirstName with a value that contains a dot. Count is
            // printed with the filter applied and again after RemoveFilter.
            list.Filter = "FirstName=Milo.Vance";
            Console.WriteLine(list.Count);
            list.RemoveFilter();
            Console.WriteLine(list.Count);
        }

        public static void Sample06()
        {
            var list = new BindingListView<PersonInfo>
            {
                PersonInfo.New("Milo", "Brandt", 45),
                PersonInfo.New("John", "Doe", 38),
                PersonInfo.New("Jane", "Doe", 30)
            };
            // Only first names that begin with M pass, which among these three people is Milo
            // alone.
            list.FilterPredicate = p => p.FirstName.StartsWith("M");
            list.ForEach(p => Console.WriteLine(p.FirstName + " " + p.LastName));
        }

        public static void Sample07()
        {
            var personInfoList = new BindingListView<PersonInfo>();
            personInfoList.AddingNew += (sender, e) => Console.WriteLine("New person added.");
            personInfoList.AddNew();
            // IsChanged is read three times: after AddNew, after both names are set inside an
            // edit, and after CancelEdit.
            Console.WriteLine("Is changed: " + personInfoList.IsChanged);
            personInfoList[0].BeginEdit();
            personInfoList[0].FirstName = "Milo";
            personInfoList[0].LastName = "Brandt";
            Console.WriteLine("Is changed: " + personInfoList.IsChanged);
            personInfoList[0].CancelEdit();
            Console.WriteLine("Is changed: " + personInfoList.IsChanged);
        }

        public static void Sample08()
        {
            var list = new BindingListView<PersonInfo>
            {
                PersonInfo.New("Milo", "Brandt", 45),
                PersonInfo.New("John", "Doe", 38),
                PersonInfo.New("Jane", "Doe", 30)
            };
            // The handlers are attached after the initializer has added all three people, so only
            // the RemoveAt(1) that takes out John Doe can reach them.
            list.ListChanged += (sender, e) => Console.WriteLine(e.ListChangedType);
            list.RemovingItem += (sender, e) => Console.WriteLine("Removing row at index " + e.Index + ".");
            list.RemoveAt(1);
            Console.WriteLine(list.Count);
        }

        public static void Sample09()
        {
            var personInfoList = new BindingListView<PersonInfo>();
            personInfoList.ListChanged += (sender, e) => Console.WriteLine("ListChangedType" + e.ListChangedType);
            // The handler gives AddNew a ready-made person through e.NewObject, and that person's
            // three fields are then read back from index 0.
            personInfoList.AddingNew += (sender, e) => e.NewObject = PersonInfo.New("Milo", "Brandt", 45);
            personInfoList.AddNew();
            Console.WriteLine(personInfoList.Count);
            Console.WriteLine("{0} {1} {2}", personInfoList[0].FirstName, personInfoList[0].LastName,
                personInfoList[0].Age);
        }
    }
}

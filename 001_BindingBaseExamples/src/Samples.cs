/*
 * Demonstrates PersonInfo in four standalone methods. Each one builds Anna Miller, 45 through New
 * and then prints IsChanged, IsValid and related state after a different set of actions. Main
 * calls only Sample01.
 */
using System;

namespace BindingBaseExamples
{
    static class Samples
    {
        #region Sample 1

        /// <summary>
        /// Prints the flags of an object straight from New, before any setter has run.
        /// </summary>
        public static void Sample01()
        {
            PersonInfo person = PersonInfo.New("Anna", "Miller", 45);
            Console.WriteLine($"IsChanged: {person.IsChanged}");
            Console.WriteLine($"IsValid: {person.IsValid}");
        }

        #endregion

        #region Sample 2

        public static void Sample02()
        {
            PersonInfo person = PersonInfo.New("Anna", "Miller", 45);

            // Subscribed before the setters so that each of the three assignments below can be
            // reported.
            person.PropertyChanged += (sender, e) => Console.WriteLine("Property changed: " + e.PropertyName);

            person.FirstName = "John";
            person.LastName = "Doe";
            person.Age = 40;

            Console.WriteLine($"IsChanged: {person.IsChanged}");
            Console.WriteLine($"IsValid: {person.IsValid}");
            Console.WriteLine("Error: " + person.Error);
        }

        #endregion

        #region Sample 3

        public static void Sample03()
        {
            PersonInfo person = PersonInfo.New("Anna", "Miller", 45);

            // The three edits happen between BeginEdit and CancelEdit, and the printed values show
            // what CancelEdit leaves in place.
            person.BeginEdit();
            person.FirstName = "John";
            person.LastName = "Doe";
            person.Age = 40;
            person.CancelEdit();

            Console.WriteLine("First Name: " + person.FirstName);
            Console.WriteLine("Last Name: " + person.LastName);
            Console.WriteLine("Age: " + person.Age);
            Console.WriteLine($"IsChanged: {person.IsChanged}");
            Console.WriteLine($"IsValid: {person.IsValid}");
        }

        #endregion

        #region Sample 4

        public static void Sample04()
        {
            PersonInfo person = PersonInfo.New("Anna", "Miller", 45);

            // Same flow as Sample02, but hooked to PropertyChanging instead of PropertyChanged.
            person.PropertyChanging += (sender, e) => Console.WriteLine("Property changing: " + e.PropertyName);

            person.FirstName = "John";
            person.LastName = "Doe";
            person.Age = 40;

            Console.WriteLine($"IsChanged: {person.IsChanged}");
            Console.WriteLine($"IsValid: {person.IsValid}");
            Console.WriteLine("Error: " + person.Error);
        }

        #endregion
    }
}

/*
 * Immutable display and value pair for a combo list; both strings are fixed by the constructor and
 * exposed read-only.
 */
namespace WindowsFormsExample.Entities
{
    public class ColorView
    {
        private string _name;
        private string _value;

        public ColorView(string name, string value)
        {
            _name = name;
            _value = value;
        }

        public string Name { get { return _name; } }

        public string Value { get { return _value; } }
    }
}

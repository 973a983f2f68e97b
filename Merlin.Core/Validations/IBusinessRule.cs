namespace Merlin.Core.Validations
{
    /// <summary>
    /// A rule an object checks about itself; a broken rule reports its message against the
    /// property it names.
    /// </summary>
    public interface IBusinessRule
    {
        string PropertyName { get; }

        string Message { get; }

        bool Validate();
    }
}

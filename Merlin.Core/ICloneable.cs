/*
 * Generic clone contract; the covariant T lets ICloneable<Derived> serve as ICloneable<Base>.
 */
namespace Merlin.Core
{
    public interface ICloneable<out T>
    {
        T Clone();
    }
}

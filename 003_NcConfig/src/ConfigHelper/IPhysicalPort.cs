/*
 * Generic contract for reading and writing one value of type T.
 */
namespace NcConfig.ConfigHelper
{
    public interface IPhysicalPort<T>
    {
        void Set(T value);
        T Get();
    }
}

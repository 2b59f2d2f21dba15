/*
 * Abstract base that keeps a raw pointer to an unmanaged record of type T, set once by the
 * constructor.
 */
namespace Bravevia.MotionControl
{
    unsafe public abstract class BaseSwitchAreaObject<T>
        where T : unmanaged
    {
        public T* Pointer
        {
            get;
            private set;
        }

        unsafe public BaseSwitchAreaObject(T* pointer)
        {
            Pointer = pointer;
        }
    }
}

/*
 * Debounces posted values: each Post queues into a dataflow buffer exposed as an observable, and
 * Throttle passes a value to the action only after ms milliseconds with no newer post, dropping
 * the earlier ones.
 */
using System;
using System.Threading.Tasks.Dataflow;
using System.Reactive.Linq;

namespace NcConfig.ConfigHelper.RxNet
{
    /// <summary>
    ///  节流阀
    /// </summary>
    public class ThrottleLimiter<T> : IDisposable
    {
        /// <summary>
        /// The buffer
        /// </summary>
        readonly BufferBlock<T> buffer;
        readonly IDisposable subscribe;

        public ThrottleLimiter(Action<T> action, int ms)
        {
            buffer = new BufferBlock<T>();
            // With ms = 200, posts at 0, 50 and 100 ms invoke the action once, near 300 ms, with
            // the third value.
            var observable = buffer.AsObservable().Throttle(TimeSpan.FromMilliseconds(ms));
            subscribe = observable.Subscribe(action);
        }
        /// <summary>
        /// Posts the specified value.
        /// </summary>
        /// <param name="input">The value.</param>
        /// <returns>布尔</returns>
        public bool Post(T input) => buffer.Post(input);

        /// <summary>
        /// Ends the subscription so that no further values reach the action.
        /// </summary>
        public void Dispose()
        {
            subscribe.Dispose();
        }
    }
}

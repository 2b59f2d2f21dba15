/*
 * Answers get, set, try-get and try-set calls on Phoenix paths by passing them to the static
 * Phoenix store. Values it reads come back through ConvertTo, which returns the stored object
 * unchanged when it already has type T and otherwise converts it with Convert.ChangeType under the
 * invariant culture. GetMetaData looks up the path's accessor and builds an option object from its
 * attribute texts. Monitor returns a Sampler, and every Subscribe on a Sampler starts its own
 * polling timer.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Extensions.PhoenixItem;
using Bravevia.Phoenix.Extensions.Service;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The core's IPhoenix: ClientLib's Get/Set/Monitor of Phoenix paths (G.a.b, #a.b, ...) are
    /// answered by it through the CoreServer.
    /// </summary>
    [ExposedSingleton(typeof(IPhoenix))]
    internal class PhoenixService : IPhoenix
    {
        public T Get<T>(string path)
        {
            object value = Phoenix.GetObject(path);
            // A null from GetObject counts as a missing item, so a path that holds null cannot be
            // read through Get. A failed conversion is not caught here and reaches the caller as
            // the exception ChangeType throws.
            if (value == null)
                throw new ArgumentException("no Phoenix item " + path, nameof(path));
            // For example, a stored int 5 read as string gives "5", and a stored "1.5" read as
            // double gives 1.5, because the dot is read under the invariant culture.
            return ConvertTo<T>(value);
        }

        public void Set<T>(string path, T value)
        {
            Phoenix.SetObject(path, value);
        }

        public bool TryGet<T>(string path, out T value)
        {
            object found;
            // Conversion runs only when TryGetObject reports success, and a conversion failure
            // still throws out of TryGet.
            value = Phoenix.TryGetObject(path, out found) ? ConvertTo<T>(found) : default(T);
            // The result is whether an object came back, not the bool from TryGetObject, so a
            // found path that holds null gives false with default(T).
            return found != null;
        }

        public bool TrySet<T>(string path, T value)
        {
            return Phoenix.TrySetObject(path, value);
        }

        /// <summary>
        /// The value at path, read every interval milliseconds and passed on when it changed.
        /// </summary>
        public IObservable<object> Monitor(string path, int interval)
        {
            // Sampler raises the interval to at least 10 ms, so a request for 0 or 5 polls every
            // 10 ms.
            return new Sampler(path, interval);
        }

        /// <summary>
        /// The metadata of the member at path, from its [Attr]/[Param] texts (${...} expanded).
        /// </summary>
        public IPhoenixMetaData GetMetaData(string path)
        {
            MemberAccessor accessor;
            // An unknown path throws here, before any attribute is read.
            if (!Phoenix.TryGetAccessor(path, out accessor))
                throw new ArgumentException("no Phoenix item " + path, nameof(path));
            var attrs = AttrService.GetAttrs(accessor);
            // Gives null for an absent key, and formats present values with the invariant culture
            // so numbers do not depend on the machine's locale.
            Func<string, string> text = key =>
            {
                object found;
                return attrs.TryGetValue(key, out found) ? Convert.ToString(found, CultureInfo.InvariantCulture) : null;
            };
            int precision;
            return Library.PhoenixPropertyOption.Build(o =>
            {
                o.Name = text(AttrAttribute.NAME);
                o.Description = text(AttrAttribute.DESC);
                o.Unit = text(AttrAttribute.UNIT);
                o.Tag = text(AttrAttribute.TAG);
                o.CheckStr = text(AttrAttribute.CHECK);
                // A missing precision text (null) or one that is not an integer both fail
                // TryParse, so Precision falls back to 0.
                o.Precision = int.TryParse(text(AttrAttribute.PRECISION), out precision) ? precision : 0;
                // The mode is dynamic as soon as any DynAttribute is among the accessor's
                // attributes, whatever the other texts say.
                o.Mode = accessor.GetAttrs().OfType<DynAttribute>().Any() ? PhoenixPropertyMode.PPM_DYN : PhoenixPropertyMode.PPM_DEFAULT;
            });
        }

        private static T ConvertTo<T>(object value)
        {
            return value is T ? (T)value : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        private class Sampler : IObservable<object>
        {
            private readonly string path;
            private readonly int interval;

            public Sampler(string path, int interval)
            {
                this.path = path;
                // Math.Max clamps the interval, so 0 or -1 become 10 while 250 stays 250.
                this.interval = Math.Max(interval, 10);
            }

            public IDisposable Subscribe(IObserver<object> observer)
            {
                // Each subscription keeps its own last value in this closure. Because it starts as
                // null, the first non-null read is always passed on.
                object last = null;
                // A due time of 0 fires the first read at once, and later reads follow every
                // interval ms on timer threads. The returned Timer is the subscription, so
                // disposing it stops the sampling. Null reads are skipped, so a change to null is
                // never reported. Change is decided by the value's own Equals, and boxed numbers
                // compare by value. OnCompleted and OnError are never called.
                return new Timer(o =>
                {
                    object value;
                    Phoenix.TryGetObject(path, out value);
                    if (value != null && !value.Equals(last))
                    {
                        last = value;
                        observer.OnNext(value);
                    }
                }, null, 0, interval);
            }
        }
    }
}

/*
 * An IObservable<T> that keeps a list of observers and an optional ITrackNotify<T> notifier.
 * Subscribe returns an IDisposable. The nested Unsubscriber is built from the tracker's observer
 * list, one observer and the same notifier. OnNext, OnError and OnComplete mirror the three
 * observer calls, and HasObserver reports on the list.
 */
using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.Framework.Library
{
    public class ObjectTracker<T> : IObservable<T>
    {
        /// <summary>
        /// Readonly reference to the list that the tracker shares with each Unsubscriber. The
        /// reference cannot be swapped, although the list contents can change.
        /// </summary>
        private readonly List<IObserver<T>> _observers;
        private readonly ITrackNotify<T> _notify;

        /// <summary>
        /// notify defaults to null, so a tracker can be created without any notifier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectTracker(ITrackNotify<T> notify = null)
        {
        }

        public bool HasObserver
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IDisposable Subscribe(IObserver<T> observer)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnComplete()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnError(Exception error)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnNext(T value)
        {
        }

        /// <summary>
        /// Private disposable returned per subscription. It takes the shared list, the observer to
        /// drop and the notifier, so it needs no reference back to the tracker itself.
        /// </summary>
        private class Unsubscriber : IDisposable
        {
            private List<IObserver<T>> _observers;
            private IObserver<T> _observer;
            private readonly ITrackNotify<T> _notify;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Unsubscriber(List<IObserver<T>> observers, IObserver<T> observer, ITrackNotify<T> notify)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Dispose()
            {
            }
        }
    }
}

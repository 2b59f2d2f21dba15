using System;
using System.Collections.Generic;

namespace NcConfig.ConfigHelper
{
    /// <summary>
    /// A Generic class which allows code using it to maintain a collection
    /// of IObserver/IObservable interface objects.
    /// </summary>
    /// <typeparam name="T">A generic type that allows the object type utilising this class to 
    /// be specified.</typeparam>
    public class ObjectTracker<T> : IObservable<T>
    {
        private readonly List<IObserver<T>> _observers;
        private readonly ITrackNotify<T> _notify;

        public ObjectTracker(ITrackNotify<T> notify=null)
        {
            _observers = new List<IObserver<T>>();
            _notify = notify;
        }

        /// <summary>
        /// Subscribing the same observer twice keeps one entry. Each call still returns a new
        /// unsubscriber and calls OnAddOne.
        /// </summary>
        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (!_observers.Contains(observer))
            {
                _observers.Add(observer);
            }
            return new Unsubscriber(_observers, observer,_notify);
        }

        public void OnComplete()
        {
            // A snapshot of the list is enumerated, so an observer that unsubscribes inside a
            // callback does not change the collection being looped over.
            foreach (var observer in _observers.ToArray())
            {
                observer.OnCompleted();
            }
        }

        public void OnError(Exception error)
        {
            foreach (var observer in _observers.ToArray())
            {
                observer.OnError(error);
            }
        }

        public void OnNext(T value)
        {
            foreach (var observer in _observers.ToArray())
            {
                observer.OnNext(value);
            }
        }

        /// <summary>
        /// Returned by the generic observer as it allows those observer classes to 
        /// determine if an observer has unsubscribed from the Observable tracking class.
        /// </summary>
        private class Unsubscriber : IDisposable
        {
            private List<IObserver<T>> _observers;
            private IObserver<T> _observer;
            readonly ITrackNotify<T> _notify;

            public Unsubscriber(List<IObserver<T>> observers, IObserver<T> observer, ITrackNotify<T> notify)
            {
                this._observers = observers;
                this._observer = observer;
                _notify = notify;
                _notify?.OnAddOne(observer);
            }

            /// <summary>
            /// This method performs the actual removal of an observer from the collection of registered observers.
            /// </summary>
            public void Dispose()
            {
                // OnRemoveOne fires only if the observer was still registered, so a second dispose
                // removes nothing.
                if (_observer != null && _observers.Contains(_observer))
                {
                    _observers.Remove(_observer);
                    _notify?.OnRemoveOne(_observer);
                }
                // Fires whenever the list is empty after a dispose, including repeated disposes.
                if (_observers.Count==0)
                {
                    _notify?.OnDisposeAll();
                }
            }
        }
    }
}

/*
 * Callbacks told when a single observer is added or removed, or all are disposed.
 */
using System;

namespace Bravevia.Phoenix.Framework.Library
{
    /// <summary>
    /// 关联通知
    /// </summary>
    public interface ITrackNotify<T>
    {
        void OnAddOne(IObserver<T> observer);
        void OnRemoveOne(IObserver<T> observer);
        void OnDisposeAll();
    }
}

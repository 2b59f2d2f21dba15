using System;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// One link of a binding chain: it reads and writes Member of Source. When the member changes, the next link is
    /// pointed at the new value, and the last link reports it through ValueChanged.
    /// </summary>
    public abstract class BaseBindingModel : IDisposable
    {
        public object Source { get; private set; }
        public Type Type => Source?.GetType();
        public string Member { get; set; }
        public BaseBindingModel NextModel { get; set; }
        /// <summary>Set while this link passes a value on, so the change it causes is not passed back.</summary>
        protected bool IsSetting { get; set; }
        public event Action<object> ValueChanged;

        public abstract void Init();
        public abstract object GetValue();
        public abstract void SetValue(object value);

        /// <summary>Points the link at a new source, and the rest of the chain at the new value.</summary>
        public void SetSource(object source)
        {
            Source = source;
            Init();
            if (NextModel != null) NextModel.SetSource(GetValue());
            else Bubble(GetValue());
        }

        protected void Bubble(object value) => ValueChanged?.Invoke(value);

        public virtual void Dispose() => NextModel?.Dispose();
    }
}

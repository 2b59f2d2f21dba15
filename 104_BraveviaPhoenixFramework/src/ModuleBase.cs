using System;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Base of the named runtime modules (axes, channel parts, tools) that boot scripts create and
    /// place in G.
    /// </summary>
    public abstract class ModuleBase : IDisposable
    {
        protected ModuleBase()
        {
        }

        protected ModuleBase(string name)
        {
            Name = name;
        }

        public string Name { get; protected set; }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed)
                return;
            Dispose(true);
            IsDisposed = true;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public override string ToString() => Name ?? base.ToString();
    }
}

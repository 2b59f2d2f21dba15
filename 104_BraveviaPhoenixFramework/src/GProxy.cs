/*
 * Exposes G's path lookup and assignment through a string indexer.
 */
namespace Bravevia.Phoenix.Framework
{
    public class GProxy
    {
        public object this[string path]
        {
            get => G.GetObject(path);
            set => G.SetObject(path, value);
        }
    }
}

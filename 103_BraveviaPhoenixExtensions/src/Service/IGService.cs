using System.Collections.Generic;
using Bravevia.Phoenix.Extensions.PhoenixItem;

namespace Bravevia.Phoenix.Extensions.Service
{
    /// <summary>
    /// The item tree of G.
    /// </summary>
    public interface IGService
    {
        IEnumerable<IPhoenixItem> GetAllPhoenixItems();
        IPhoenixItem GetGRoot();
        IPhoenixItem GetPhoenixItem(string path);
    }
}

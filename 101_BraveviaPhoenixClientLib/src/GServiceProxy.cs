/*
 * Presents the remote item service as a local IGService. Each member forwards its arguments to the
 * inherited _Invoke under a remote method name. GServerFactory caches one shared proxy, built on
 * the first request.
 */
using System.Collections.Generic;
using Bravevia.Phoenix.Extensions.Service;
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Extensions.PhoenixItem;

namespace Bravevia.Phoenix.ClientLib
{
    [ExposedSingleton(typeof(IGService))]
    class GServiceProxy : NQDelegate<IGService>, IGService
    {
        readonly ClientLibImpl _client;
        public GServiceProxy(ClientLibImpl client) : base(client, string.Empty)
        {
            this._client = client;
        }

        public IEnumerable<IPhoenixItem> GetAllPhoenixItems()
        {
            // The remote name sent is GetAllPropertys, which differs from the name of this member.
            return _Invoke<IEnumerable<IPhoenixItem>>("GetAllPropertys");
        }

        public IPhoenixItem GetGRoot()
        {
            return _Invoke<IPhoenixItem>("GetGRoot");
        }

        public IPhoenixItem GetPhoenixItem(string path)
        {
            return _Invoke<IPhoenixItem>("GetPhoenixItem", path);
        }
    }

    static class GServerFactory
    {
        static private object lockobj = new object();
        static private GServiceProxy dataAcessor = null;
        /// <summary>
        /// Double-checked lazy creation; the clientLib argument is used only by the call that
        /// builds the proxy.
        /// </summary>
        static public IGService Create(ClientLibImpl clientLib)
        {

            if (dataAcessor != null)
                return dataAcessor;
            lock (lockobj)
            {
                if (dataAcessor == null)
                {
                    dataAcessor = new GServiceProxy(clientLib);
                }
            }
            return dataAcessor;
        }
    }

}

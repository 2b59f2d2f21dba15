/*
 * Process-wide registry of subscriber wrappers, used to route incoming notifications. One lock
 * object guards both the lazy singleton and every dictionary operation.
 */
using System.Collections.Generic;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.ClientLib
{
    class NQObserverClients
    {
        static NQObserverClients instance;
        static object lockObj = new object();

        Dictionary<string, NQObserverClient> clients = new Dictionary<string, NQObserverClient>();
        private NQObserverClients()
        {

        }
        static public NQObserverClients Instance
        {
            get
            {
                if (instance != null)
                    return instance;

                lock (lockObj)
                {
                    if (instance != null)
                        return instance;
                    instance = new NQObserverClients();
                }
                return instance;
            }
        }

        /// <summary>
        /// Keyed by the wrapper's hash code as a string; Dictionary.Add throws if that key is
        /// already present.
        /// </summary>
        public void Add(NQObserverClient client)
        {
            lock (lockObj)
            {
                clients.Add(client.GetHashCode().ToString(), client);
            }
        }

        /// <summary>
        /// Linear scan that matches the id against each wrapped subscriber's hash code string, the
        /// same value ObservableDelegate sends when subscribing. Returns null when nothing matches.
        /// </summary>
        public NQObserverClient FindById(string clientid)
        {
            lock (lockObj)
            {
                foreach (var item in clients)
                {
                    if (item.Value.InnerClient.GetHashCode().ToString() == clientid)
                    {
                        return item.Value;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Removing a wrapper that is not registered does nothing.
        /// </summary>
        public void Remove(NQObserverClient client)
        {
            lock (lockObj)
            {
                var key = client.GetHashCode().ToString();
                if (clients.ContainsKey(key))
                {
                    clients.Remove(key);
                }
            }
        }
    }


}

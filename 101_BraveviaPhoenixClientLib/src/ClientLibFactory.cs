/*
 * Hands out one shared IClientLib. The first call creates a ClientLibImpl under a double-checked
 * lock, and every later call returns that same object.
 */
namespace Bravevia.Phoenix.ClientLib
{
    public static class ClientLibFactory
    {
        static private object lockObj = new object();
        static IClientLib client = null;
        static public IClientLib Create()
        {
            if (client != null)
                return client;
            lock (lockObj)
            {
                if (client == null)
                {
                    client = new ClientLibImpl();
                }
            }
            return client;
        }
    }
}

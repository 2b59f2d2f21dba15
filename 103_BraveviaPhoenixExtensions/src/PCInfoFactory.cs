/*
 * Hands out one lazily built PCInfoImpl, shared by all callers.
 */
namespace Bravevia.Phoenix.Extensions
{
    public static class PCInfoFactory
    {
        private static object lockObj = new object();

        private static IPCInfoExtension ext;

        public static IPCInfoExtension Create()
        {
            if (ext == null)
            {
                lock (lockObj)
                {
                    // Second check inside the lock stops racing threads from each building an
                    // instance.
                    if (ext == null)
                    {
                        ext = new PCInfoImpl();
                    }
                }
            }

            return ext;
        }
    }
}

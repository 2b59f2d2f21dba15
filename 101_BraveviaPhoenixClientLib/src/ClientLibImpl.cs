/*
 * Implements IClientLib by routing connection state, requests and service lookups to the shared
 * Instance. Each service is built lazily on its first GetRequiredService call, and its factory or
 * proxy receives this object, so services reach the client through it. StateChanged re-raises
 * Instance's state events with the original sender.
 */
using System;
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Extensions.Service;
using Bravevia.Phoenix.Messaging;
using static Bravevia.Phoenix.ClientLib.ClientLib;

namespace Bravevia.Phoenix.ClientLib
{
    [ExposedSingleton(typeof(IClientLib))]
    class ClientLibImpl : IClientLib, IDisposable
    {
        private readonly Lazy<IPhoenix> lazyPhoenix;
        private readonly Lazy<IAlarmService> lazyAlarm;
        private readonly Lazy<ILocService> lazyLoc;
        private readonly Lazy<IStringParserService> lazyStringParser;
        private readonly Lazy<IGService> lazyG;
        private readonly Lazy<ILogService> lazyLog;
        private readonly Lazy<ITargetService> lazyTarget;
        public ClientLibImpl()
        {
            // Subscribing in the constructor relays state changes from the moment the object
            // exists, even before any service has been created.
            Instance.StateChanged += Instance_StateChanged;
            lazyPhoenix = new Lazy<IPhoenix>(() =>
            {
                return DataAccessorFactory.Create(this);
            });
            lazyG = new Lazy<IGService>(() =>
            {
                return GServerFactory.Create(this);
            });
            lazyAlarm = new Lazy<IAlarmService>(() =>
            {
                return AlarmFactory.Create(this);
            });
            lazyLoc = new Lazy<ILocService>(() =>
            {
                return LocalizerFactory.Create(this);
            });
            lazyLog = new Lazy<ILogService>(() =>
            {
                return new LogProxy(this);
            });
            lazyTarget = new Lazy<ITargetService>(() =>
            {
                return new TargetProxy(this);
            });
            lazyStringParser = new Lazy<IStringParserService>(() =>
            {
                // The string parser depends on the localizer. Reading lazyLoc.Value here creates
                // the localizer first if needed, so both share one localizer instance.
                return StringParserFactory.Create(this, lazyLoc.Value);
            });
        }

        private void Instance_StateChanged(object sender, CommState e)
        {
            StateChanged?.Invoke(sender, e);
        }

        public CommState State => Instance.State;

        public event EventHandler<CommState> StateChanged;

        public TOutMessage Request<TInMessage, TOutMessage>(TInMessage message)
        {
            // The generic types pass through object. A message that is not a MessageBase becomes
            // null via as, and a non-null reply must be castable to TOutMessage or an
            // InvalidCastException is thrown.
            var msg = (object)message as MessageBase;
            var result = ((IMQClient)Instance.client).Request<MessageBase, RepMessage>(msg);
            return (TOutMessage)((object)result);
        }

        public T GetRequiredService<T>()
        {
            // T is matched by exact type, and each match returns the same cached object on every
            // call. Any unlisted type throws NotImplementedException carrying the type's name.
            if (typeof(T) == typeof(IPhoenix))
            {
                return (T)((object)lazyPhoenix.Value);
            }
            if (typeof(T) == typeof(IAlarmService))
            {
                return (T)((object)lazyAlarm.Value);
            }
            if (typeof(T) == typeof(ILocService))
            {
                return (T)((object)lazyLoc.Value);
            }
            if (typeof(T) == typeof(IStringParserService))
            {
                return (T)((object)lazyStringParser.Value);
            }
            if (typeof(T) == typeof(IGService))
            {
                return (T)((object)lazyG.Value);
            }
            if (typeof(T) == typeof(ILogService))
            {
                return (T)((object)lazyLog.Value);
            }
            if (typeof(T) == typeof(ITargetService))
            {
                return (T)((object)lazyTarget.Value);
            }
            throw new NotImplementedException(typeof(T).ToString());
        }
        public void Dispose()
        {
            // Disposes the shared Instance, which State, Request and the relayed state events all
            // rely on.
            Instance.Dispose();
        }
    }
}

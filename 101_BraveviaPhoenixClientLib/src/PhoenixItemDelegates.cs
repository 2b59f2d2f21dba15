using System;
using System.Collections.Generic;
using Bravevia.Phoenix.Extensions.PhoenixItem;
using Bravevia.Phoenix.Extensions.Service;

namespace Bravevia.Phoenix.ClientLib
{
    // Proxies of the remote G tree items handed out by the service (see NQInterceptorBuilder).
    // Types and delegates (Type, GetFunc, SetAction, Check) cannot cross the process boundary and are
    // not offered; neither is linking items, which only their owner does.

    class PhoenixItemDelegate : NQDelegate<IPhoenixItem>, IPhoenixItem
    {
        /// <summary>
        /// Looked up once; _InvokeGeneric sends only its Name, together with the generic arguments
        /// passed beside it.
        /// </summary>
        static readonly System.Reflection.MethodInfo miGetItem = typeof(IPhoenixItem).GetMethod("GetItem");

        public PhoenixItemDelegate(ClientLibImpl client, string instanceId) : base(client, instanceId)
        {
        }

        public PhoenixItemType Type => _Invoke<PhoenixItemType>("get_Type");

        public string Path => _Invoke<string>("get_Path");

        public IPhoenixItem Parent => _Invoke<IPhoenixItem>("get_Parent");

        public IPhoenixItemElement Element => _Invoke<IPhoenixItemElement>("get_Element");

        public void Link(IPhoenixItem parent) => throw new NotSupportedException();

        /// <summary>
        /// For example, GetItem&lt;IPhoenixProperty&gt;() sends GetItem with the generic argument
        /// IPhoenixProperty and casts the reply to that type, so the reply must carry exactly T.
        /// </summary>
        public T GetItem<T>() => _InvokeGeneric<T>(miGetItem, new[] { typeof(T) });
    }

    class PhoenixObjectDeletegate : NQDelegate<IPhoenixObject>, IPhoenixObject
    {
        public PhoenixObjectDeletegate(ClientLibImpl client, string instanceId) : base(client, instanceId)
        {
        }

        public IReadOnlyDictionary<string, IPhoenixItem> SubItems => _Invoke<IReadOnlyDictionary<string, IPhoenixItem>>("get_SubItems");

        public IPhoenixItem DockItem
        {
            get => _Invoke<IPhoenixItem>("get_DockItem");
            // Reading DockItem still asks the service; only replacing it is refused here.
            set => throw new NotSupportedException();
        }
    }

    class PhoneixContanierDelegate : NQDelegate<IPhoenixContainer>, IPhoenixContainer
    {
        public PhoneixContanierDelegate(ClientLibImpl client, string instanceId) : base(client, instanceId)
        {
        }

        /// <summary>
        /// Containers give their sub-items as an indexed list, while PhoenixObjectDeletegate gives
        /// its SubItems as a string-keyed dictionary.
        /// </summary>
        public IReadOnlyList<IPhoenixItem> SubItems => _Invoke<IReadOnlyList<IPhoenixItem>>("get_SubItems");

        public IReadOnlyDictionary<string, IPhoenixItem> Indexer => _Invoke<IReadOnlyDictionary<string, IPhoenixItem>>("get_Indexer");

        public IPhoenixItem DockItem
        {
            get => _Invoke<IPhoenixItem>("get_DockItem");
            set => throw new NotSupportedException();
        }
    }

    class PhoenixPropertyDelegate : NQDelegate<IPhoenixProperty>, IPhoenixProperty
    {
        public PhoenixPropertyDelegate(ClientLibImpl client, string instanceId) : base(client, instanceId)
        {
        }

        /// <summary>
        /// Type, GetFunc, SetAction and Check throw on every read; a caller holding only this proxy
        /// cannot obtain them.
        /// </summary>
        public Type Type => throw new NotSupportedException();

        public object DefaultValue => _Invoke<object>("get_DefaultValue");

        public Func<object> GetFunc => throw new NotSupportedException();

        public Action<object> SetAction => throw new NotSupportedException();

        public Func<object, bool> Check => throw new NotSupportedException();

        /// <summary>
        /// The interval is sent as the only argument, and the returned observable is typed as
        /// IObservable&lt;object&gt; whatever the property's own type.
        /// </summary>
        public IObservable<object> Monitor(int interval) => _Invoke<IObservable<object>>("Monitor", interval);

        public IPhoenixMetaData MetaData => _Invoke<IPhoenixMetaData>("get_MetaData");

        public IPhoenixItem DockItem
        {
            get => _Invoke<IPhoenixItem>("get_DockItem");
            set => throw new NotSupportedException();
        }
    }

    class PhoenixMetaDataDelegate : NQDelegate<IPhoenixMetaData>, IPhoenixMetaData
    {
        public PhoenixMetaDataDelegate(ClientLibImpl client, string instanceId) : base(client, instanceId)
        {
        }

        /// <summary>
        /// Requested as int?, so a null reply casts to null rather than throwing.
        /// </summary>
        public int? ID => _Invoke<int?>("get_ID");

        public PhoenixPropertyMode Mode => _Invoke<PhoenixPropertyMode>("get_Mode");

        public string Name => _Invoke<string>("get_Name");

        public string Description => _Invoke<string>("get_Description");

        public string Unit => _Invoke<string>("get_Unit");

        public EffectTime EffectTime => _Invoke<EffectTime>("get_EffectTime");

        public string Privilege => _Invoke<string>("get_Privilege");

        public int Precision => _Invoke<int>("get_Precision");

        public string Tag => _Invoke<string>("get_Tag");

        public string CheckStr => _Invoke<string>("get_CheckStr");
    }

    class PhoenixLogEntityDelegate : NQDelegate<ILogEntity>, ILogEntity
    {
        public PhoenixLogEntityDelegate(ClientLibImpl client, string instanceId) : base(client, instanceId)
        {
        }

        public string Flag => _Invoke<string>("get_Flag");

        public string Source => _Invoke<string>("get_Source");

        public string Text => _Invoke<string>("get_Text");

        /// <summary>
        /// CreateTime comes back as text, not as a date value.
        /// </summary>
        public string CreateTime => _Invoke<string>("get_CreateTime");
    }
}

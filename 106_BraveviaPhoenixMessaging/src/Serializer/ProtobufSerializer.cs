/*
 * Serializes MessageBase-derived messages with protobuf-net without attributes on the message
 * classes. Registration walks each type's base chain and records which subclasses each base has.
 * It then adds every type to the runtime model, with its public properties as fields and its
 * recorded subclasses as subtypes. Field and subtype numbers all come from one running counter, so
 * the wire layout depends on which types are registered, in what order, and on reflection's
 * property order. Two ends decode each other only if they register alike.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ProtoBuf;
using ProtoBuf.Meta;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Messaging.Serializer
{
    internal class ProtobufSerializer : IMessageSerializer
    {
        #region Fields

        private readonly RuntimeTypeModel runtimeTypeModel;

        /// <summary>
        /// Maps each recorded type to the direct subclasses seen so far. A whole hierarchy is
        /// expressed through the entries of each level.
        /// </summary>
        private Dictionary<Type, IList<Type>> Types { get; } = new Dictionary<Type, IList<Type>>();

        /// <summary>
        /// One counter shared by every field and subtype of every type in this instance; it only
        /// grows.
        /// </summary>
        private int fieldNumber = 1;

        #endregion

        #region Constructors
        public ProtobufSerializer()
        {
            // The parameterless constructor uses protobuf-net's process-wide default model, so
            // registrations made here also affect other code using that model.
            this.runtimeTypeModel = RuntimeTypeModel.Default;
        }

        public ProtobufSerializer(RuntimeTypeModel model)
        {
            this.runtimeTypeModel = model;
        }
        #endregion

        #region Public Methods and Operators

        public byte[] Encode(MessageBase message)
        {
            using (var ms = new MemoryStream())
            {
                this.runtimeTypeModel.Serialize(ms, message);
                return ms.ToArray();
            }
        }
        public T Decode<T>(byte[] messageRaw) where T : MessageBase
        {
            using (var ms = new MemoryStream(messageRaw))
            {
                var instance = (T)this.runtimeTypeModel.Deserialize(ms, null, typeof(T));
                return instance;
            }
        }
        public bool TryDecode<T>(byte[] messageRaw, out T message) where T : MessageBase
        {
            // Any decode exception is written to the console and yields false with a default
            // message. A decode that returns null also yields false.
            try
            {
                message = Decode<T>(messageRaw);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                message = default(T);
                return false;
            }
            return message != null;
        }

        public void RegisterMessages(IEnumerable<Type> types)
        {
            foreach (var vType in types)
            {
                this.RegisterType(vType);
            }
            // The model is updated after the whole batch has been recorded, so subclasses anywhere
            // in the batch are linked to their bases.
            this.RegisterProtoBuf();
        }

        public void RegisterMessages()
        {
            // Only types in this assembly that carry MessageAttribute are found. Message classes
            // defined elsewhere must be passed to the other overload.
            var messages = Assembly.GetExecutingAssembly().GetTypes().Where(x => x.GetCustomAttribute<MessageAttribute>() != null).ToList();
            this.RegisterMessages(messages.ToArray());
        }

        public void RegisterMessage(Type type)
        {
            this.RegisterType(type);
            this.RegisterProtoBuf();
        }
        #endregion

        #region Methods

        private void RegisterProtoBuf()
        {
            // Covers every type recorded so far, not only the newest batch. Each base is added to
            // the model if it is missing. Then each of its recorded subclasses is added if needed
            // and linked as a subtype under the next counter value.
            foreach (var vType in Types)
            {
                MetaType metaType = null;
                if (this.runtimeTypeModel.IsDefined(vType.Key))
                {
                    metaType = this.runtimeTypeModel[vType.Key];
                }
                else
                {
                    metaType = this.AddTypeToModel(vType.Key, this.runtimeTypeModel);
                }
                foreach (var temp in vType.Value)
                {
                    if (!this.runtimeTypeModel.IsDefined(temp))
                    {
                        this.AddTypeToModel(temp, this.runtimeTypeModel);
                    }
                    // Example: once MessageBase's and RepMessage's fields have taken numbers,
                    // RepMessage is linked under MessageBase with whatever number the counter has
                    // reached, not a fixed one.
                    metaType.AddSubType(this.fieldNumber++, temp);
                }
            }
        }

        private MetaType AddTypeToModel(Type type, RuntimeTypeModel typeModel)
        {
            if (typeModel.IsDefined(type))
            {
                // Returning null stops the recursion on types already in the model. Because Add
                // below runs before recursing, this also ends cycles between property types.
                return null;
            }

            // Makes DateTime values keep their Kind on the wire; it is set again each time a type
            // is added.
            typeModel.IncludeDateTimeKind = true;

            var metaType = typeModel.Add(type, false);

            // Every public property, simple or complex, becomes a field. For a fresh serializer,
            // the first type's properties take numbers 1, 2, 3 and so on, in the order reflection
            // returns them.
            var properties = type.GetProperties().Where(h => h.MemberType == MemberTypes.Property);
            var complexProperties = properties.Where(f => !this.IsSimpleType(f.PropertyType));

            foreach (var prop in properties)
            {
                metaType.AddField(this.fieldNumber++, prop.Name);
            }

            foreach (var cProp in complexProperties)
            {
                // For a generic property such as List<SingleValue>, each non-simple type argument
                // is added, sorted by name. The generic type itself is not added.
                if (cProp.PropertyType.IsGenericType)
                {
                    foreach (var temp in cProp.PropertyType.GetGenericArguments().OrderBy(h => h.Name))
                    {
                        if (!this.IsSimpleType(temp))
                        {
                            this.AddTypeToModel(temp, typeModel);
                        }
                    }
                    continue;
                }
                if (cProp.PropertyType.IsArray)
                {
                    // For an array property such as DiagnosticRepMessage[], the element type is
                    // added rather than the array type.
                    var elementType = cProp.PropertyType.GetElementType();
                    if (!this.IsSimpleType(elementType))
                    {
                        this.AddTypeToModel(elementType, typeModel);
                    }
                    continue;
                }
                // Any other complex property type, such as DiagnosticsCounter, is added together
                // with its own properties.
                this.AddTypeToModel(cProp.PropertyType, typeModel);
            }

            return metaType;
        }

        private bool IsSimpleType(Type type)
        {
            var underlyingType = Nullable.GetUnderlyingType(type);
            var checkType = underlyingType ?? type;
            IList<Type> simpleTypes = new List<Type>
            {
                typeof(byte),
                typeof(sbyte),
                typeof(short),
                typeof(ushort),
                typeof(int),
                typeof(uint),
                typeof(long),
                typeof(ulong),
                typeof(float),
                typeof(double),
                typeof(decimal),
                typeof(bool),
                typeof(string),
                typeof(char),
                typeof(Guid),
                typeof(DateTime),
                typeof(DateTimeOffset),
                typeof(byte[]),
                typeof(string[]),
            };


            // Nullable wrappers are unwrapped first, so int? counts as simple, and any enum counts
            // as simple too.
            return simpleTypes.Contains(checkType) || checkType.GetTypeInfo().IsEnum;
        }

        private void RegisterType(Type type)
        {
            // The base chain is recorded first, so bases get their entries before their
            // subclasses. The climb stops at a type named MessageBase, matched by name only. For a
            // class outside that chain, such as LogEntity, it stops at object, whose null base
            // ends the recursion without recording object itself.
            if (type.Name != "MessageBase")
            {
                var baseType = type.BaseType;
                if (baseType == null)
                {
                    return;
                }
                this.RegisterType(baseType);
            }
            if (!this.Types.ContainsKey(type))
            {
                this.Types.Add(type, new List<Type>());
            }
            // A type whose base was never recorded, such as MessageBase or a class deriving
            // directly from object, stays a root with no parent link.
            if (type.BaseType == null || !this.Types.ContainsKey(type.BaseType))
            {
                return;
            }
            // The Contains check keeps a subclass from being listed twice when the same type is
            // registered again.
            if (!this.Types[type.BaseType].Contains(type))
            {
                this.Types[type.BaseType].Add(type);
            }
        }
        #endregion
    }
}

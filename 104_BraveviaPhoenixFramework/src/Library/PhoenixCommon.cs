/*
 * Defines two small model types for the item tree. PhoenixPropertyOption is a mutable set of
 * property metadata: ID, mode, name, description, unit, tag, precision, effect time, privilege and
 * a check string. It can be filled through a builder callback or copied field by field from
 * another IPhoenixMetaData. PhoenixReference records a path string fixed at construction and the
 * item it is docked to. Neither type validates its values beyond debug assertions on the docked
 * item.
 */
using System;
using Bravevia.Phoenix.Extensions.PhoenixItem;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework.Library
{
    /// <summary>
    /// Every accessor only reads or writes its backing field and raises no change events, so
    /// Precision may be negative and Name may be null.
    /// </summary>
    public class PhoenixPropertyOption : IPhoenixMetaData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhoenixPropertyOption()
        {
        }

        /// <summary>
        /// ID is nullable, so an option with no assigned identifier reads as null rather than zero.
        /// </summary>
        private Int32? _id;
        public Int32? ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._id;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._id = value;
            }
        }


        private PhoenixPropertyMode __Mode;
        public PhoenixPropertyMode Mode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.__Mode;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.__Mode = value;
            }
        }

        private String __Name;
        public String Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return __Name;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.__Name = value;
            }
        }

        private String _description;
        public String Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._description;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._description = value;
            }
        }

        private String _unit;
        public String Unit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._unit;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._unit = value;
            }
        }

        private String __Tag;
        public String Tag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.__Tag;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.__Tag = value;
            }
        }

        private Int32 __Precision;
        public Int32 Precision
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.__Precision;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.__Precision = value;
            }
        }

        private EffectTime __EffectTime;
        public EffectTime EffectTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.__EffectTime;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.__EffectTime = value;
            }
        }

        private string privilege;
        public string Privilege
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return privilege;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                privilege = value;
            }
        }

        private string _checkStr;
        public string CheckStr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._checkStr;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._checkStr = value;
            }
        }

        /// <summary>
        /// Copies all ten metadata values from newMeta and overwrites every current value, nulls
        /// included. A null newMeta passes the identity check and then throws a
        /// NullReferenceException on the first member read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyFrom(IPhoenixMetaData newMeta)
        {
            // 避免源和目的为同一对象
            if (object.ReferenceEquals(this, newMeta))
            {
                // Returning here leaves every field as it was, the same end state a self-copy
                // would reach.
                return;
            }
            this.ID = newMeta.ID;
            this.Mode = newMeta.Mode;
            this.Name = newMeta.Name;
            this.Description = newMeta.Description;
            this.Unit = newMeta.Unit;
            this.CheckStr = newMeta.CheckStr;

            this.Tag = newMeta.Tag;
            this.Precision = newMeta.Precision;
            this.EffectTime = newMeta.EffectTime;
            this.Privilege = newMeta.Privilege;
        }

        /// <summary>
        /// Creates an empty option, passes it to builder to fill in, and returns that same
        /// instance. For example, Build(o =&gt; o.Precision = 2) yields an option whose other
        /// fields keep their defaults. A null builder throws when invoked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PhoenixPropertyOption Build(Action<PhoenixPropertyOption> builder)
        {
            PhoenixPropertyOption model = new PhoenixPropertyOption();
            builder(model);
            return model;
        }

        /// <summary>
        /// Returns a fresh option with every field at its default, the same as calling the
        /// parameterless constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PhoenixPropertyOption Build()
        {
            PhoenixPropertyOption model = new PhoenixPropertyOption();
            return model;
        }
    }


    /// <summary>
    /// A reference node that stores a target path as text along with the item it is docked to; it
    /// does not resolve the path itself.
    /// </summary>
    public class PhoenixReference : IPhoenixReference, IPhoenixItemElement
    {
        /// <summary>
        /// The path is stored as given, without checks. RefPath has a private setter, so this is
        /// the only place it is assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhoenixReference(string refPath)
        {
            this.RefPath = refPath;
        }

        private IPhoenixItem _dockItem;
        public IPhoenixItem DockItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading before a dock item is set trips the assertion in debug builds. In
                // release builds Debug.Assert is compiled out and null is returned.
                Debug.Assert(this._dockItem != null);
                return this._dockItem;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Debug.Assert(value != null);
                // Assigning the item already docked returns early, which ends in the same state as
                // assigning it again. A null value trips the assertion only in debug builds and is
                // otherwise stored.
                if (object.ReferenceEquals(this._dockItem, value))
                {
                    return;
                }
                this._dockItem = value;
            }
        }

        private String _refPath;
        public String RefPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._refPath;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this._refPath = value;
            }
        }
    }

}

/*
 * Keeps a channel's cutter compensation entries in a list sized from a Lua setting. It exposes the
 * length and diameter values of the entries chosen by LengthIndex and DiameterIndex.
 * Initialization must run first, because it creates the list and every Current property reads
 * Compensations.Count. Either index may be set freely, and an index outside the list makes its
 * values read as 0 instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using LuaNet;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.MotionControl.Channel {
    /// <summary>
    /// 刀具半径补偿模块管理器。
    /// </summary>
    public class CutterCompensations : SerializableObjectBase, IComponent {        
        /// <summary>
        /// 刀具半径补偿的数量。
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// 获取指定序号的刀具半径补偿。
        /// </summary>
        public CutterCompensation this[int index] {
            // Unlike the Current properties, an index out of range here throws from List<T>.
            get { return Compensations[index]; }
        }

        /// <summary>
        /// 刀具半径补偿列表。
        /// </summary>
        [SerializableCollection]
        public List<CutterCompensation> Compensations { get; set; }

        /// <summary>
        /// 对刀具半径补偿进行初始化。
        /// </summary>
        public bool Initialization(NLua lua, string path) {
            // <path> = { Count = n }: compensations 0 (none) .. n-1; the path also names the parameter file.
            Name = path;
            // When lua is null or the key yields null, 10 is used, so with no script there are ten
            // entries, 0 to 9.
            Count = Convert.ToInt32(lua?[path + ".Count"] ?? 10);
            // Entry i is built from its own position and sits at list index i, so Count equals
            // Compensations.Count after this call.
            Compensations = Enumerable.Range(0, Count).Select(i => new CutterCompensation(i)).ToList();
            Load = true;
            return true;
        }

        public ISite Site { get; set; }

        public event EventHandler Disposed;

        /// <summary>
        /// Raises Disposed for subscribers and releases nothing itself.
        /// </summary>
        public void Dispose() {
            Disposed?.Invoke(this, EventArgs.Empty);
        }

        public int LengthIndex { get; set; }

        public double CurrentLength {
            get {
                // Example: with Count 10, a LengthIndex of 10 or -1 gives 0, while 9 reads the
                // last entry.
                if (LengthIndex >= Compensations.Count || LengthIndex < 0) {
                    return 0;
                }
                else {
                    return Compensations[LengthIndex].Length;
                }
            }
        }

        public double CurrentLengthWear {
            get {
                if (LengthIndex >= Compensations.Count || LengthIndex < 0) {
                    return 0;
                }
                else {
                    return Compensations[LengthIndex].LengthWear;
                }
            }
        }

        public int DiameterIndex { get; set; }

        public double CurrentDiameter {
            get {
                if (DiameterIndex >= Compensations.Count || DiameterIndex < 0) {
                    return 0;
                }
                else {
                    return Compensations[DiameterIndex].Diameter;
                }
            }
        }

        public double CurrentDiameterWear {
            get {
                if (DiameterIndex >= Compensations.Count || DiameterIndex < 0) {
                    return 0;
                }
                else {
                    return Compensations[DiameterIndex].DiameterWear;
                }
            }
        }
    }
}

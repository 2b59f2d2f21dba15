/*
 * Describes the auxiliary function signals of a channel as a serializable object. Only On and
 * AxisName keep a value: they are auto-properties carrying ParamAttribute(Control) plus Attr
 * entries for name, description and a Manufacturer tag. Every other member returns a fixed result.
 * The signal flags read true, the M, S, T and B code values read 0, and their setters and
 * ClearAllSignals store nothing. No member reads another, so there is no shared state and no
 * required call order.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.NcData;
using Cnc3000.ParseEngine.Protocol;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// 辅助功能信号
    /// </summary>
    public class Auxiliary : Bravevia.Phoenix.Framework.SerializableObjectBase
    {
        /// <summary>
        /// 辅助功能信号开关
        /// </summary>
        [ParamAttribute(ParamConfigType.Control)]
        [Attr("Name", "${LS:Param.NameAuxiliaryOn, 辅助功能信号开关}")]
        [Attr("Desc", "${LS:Param.DescAuxiliaryOn, 辅助功能信号开关}")]
        [Attr("Tag", "Manufacturer")]
        public bool On { get; set; }

        /// <summary>
        /// [P1]轴名
        /// </summary>
        [ParamAttribute(ParamConfigType.Control)]
        [Attr("Name", "${LS:Param.NameAuxiliaryAxisName, 第 2 辅助功能指令地址}")]
        [Attr("Desc", "${LS:Param.DescAuxiliaryAxisName, 第 2 辅助功能指令地址}")]
        [Attr("Tag", "Manufacturer")]
        public string AxisName { get; set; }

        /// <summary>
        /// 锁定辅助功能
        /// </summary>
        public bool Lock
        {
            // The setter has an empty body, so the assigned value is discarded. Lock has no
            // getter, and IsLocked does not follow it.
            set
            {

            }
        }

        public bool IsLocked
        {
            get
            {
                // Reports locked in every case, whatever was assigned to Lock or to the private
                // setter.
                return true;
            }
            private set
            {

            }
        }

        /// <summary>
        /// M[P1] M 功能
        /// </summary>
        public bool MF
        {
            // MF, SF, TF, BF and DEN share one shape: the getter returns true unconditionally and
            // the internal setter keeps nothing. Code in this assembly can assign them without
            // changing what callers read.
            get
            {
                return true;
            }
            internal set
            {

            }
        }

        /// <summary>
        /// S[P1] S 功能
        /// </summary>
        public bool SF
        {
            // Like MF, every read yields true.
            get
            {
                return true;
            }
            internal set
            {

            }
        }

        /// <summary>
        /// T[P1] T 功能
        /// </summary>
        public bool TF
        {
            get
            {
                return true;
            }
            internal set
            {

            }
        }

        /// <summary>
        /// B[P1] B 功能
        /// </summary>
        public bool BF
        {
            get
            {
                return true;
            }
            internal set
            {

            }
        }

        /// <summary>
        /// DEN(轴移完成信号)
        /// </summary>
        public bool DEN
        {
            // DEN follows the same pattern, so any check of it passes on the first read.
            get
            {
                return true;
            }
            internal set
            {

            }
        }

        /// <summary>
        /// FIN(辅助功能完成信号)
        /// </summary>
        public bool FIN
        {
            get
            {
                return true;
            }
            // Unlike the flags above, FIN has a public setter, so code outside this assembly can
            // assign it. The value is not kept and the getter stays true.
            set
            {

            }
        }

        //
        // 摘要:
        //     M代码列表
        public double M0
        {
            // M0 to M4 have only getters, each returning 0, so the M code list reads as five
            // zeros.
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     M代码列表
        public double M1
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     M代码列表
        public double M2
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     M代码列表
        public double M3
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     M代码列表
        public double M4
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     S代码列表
        public double S0
        {
            // The single S code value, likewise fixed at 0.
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T0
        {
            // T0 to T15 give sixteen read-only T code values, every one of them 0.
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T1
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T2
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T3
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T4
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T5
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T6
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T7
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T8
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T9
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T10
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T11
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T12
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T13
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T14
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     T代码列表
        public double T15
        {
            get
            {
                return 0;
            }
        }
        //
        // 摘要:
        //     B代码列表
        public double B0
        {
            // B0 is the only B code value and also reads 0.
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Has an empty body. Since the signal getters return constants, calling it leaves every
        /// read unchanged.
        /// </summary>
        internal void ClearAllSignals()
        {
        }
    }
}

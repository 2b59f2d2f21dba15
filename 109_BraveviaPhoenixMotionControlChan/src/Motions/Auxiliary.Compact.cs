/*
 * Exposes a channel's auxiliary-function state as serializable properties: two manufacturer-tagged
 * control parameters, a group of boolean signals and a block of numeric code values. Every getter
 * returns a fixed constant (true, null or 0), and every setter ignores its argument. The class
 * declares no fields, so nothing written through one member can be read back through another, and
 * the order of calls does not matter. ClearAllSignals has an empty body, so calling it leaves
 * every property reading exactly as before.
 */
using System.Xml.XPath;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.NcCore;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// 辅助功能
    /// </summary>
    public class Auxiliary : SerializableObjectBase
    {
        /// <summary>
        /// 获取设置SW0信号
        /// </summary>
        [ParamAttribute("Control")]
        [Attr("Name", "${LS:Param.NameAuxiliaryOn, 辅助功能信号开关}")]
        [Attr("Desc", "${LS:Param.DescAuxiliaryOn, 辅助功能信号开关}")]
        [Attr("Tag", "Manufacturer")]
        public bool On
        {
            // Always yields true, even right after false has been assigned, because the setter
            // below stores nothing.
            get { return true; }
            // Assignment compiles and runs without error, but the value is dropped, so any caller
            // expecting round-tripping of this flag will read true back.
            set { }
        }

        /// <summary>
        /// 第 2 辅助功能指令地址
        /// </summary>
        [ParamAttribute("Control")]
        [Attr("Name", "${LS:Param.NameAuxiliaryAxisName, 第 2 辅助功能指令地址}")]
        [Attr("Desc", "${LS:Param.DescAuxiliaryAxisName, 第 2 辅助功能指令地址}")]
        [Attr("Tag", "Manufacturer")]
        public string AxisName
        {
            // Every read returns null, not an empty string, so code that uses AxisName, for
            // example to look up an axis, must handle null.
            get { return null; }
            set { }
        }

        /// <summary>
        /// 辅助功能结构体互斥
        /// </summary>
        public bool Lock { set { } }

        /// <summary>
        /// 发现执行辅助功能存在冲突
        /// </summary>
        public bool IsLocked { get { return true;} private set { } }

		/// <summary>
		/// CNC给PMC的辅助功能代码指令信号,为了保证辅助功能的正确执行,每个自动或MDI的一组指令介入后的代码写入,相应的每个辅助功能代码分别由两个方面保证.
		/// </summary>
		/// <value><c>true</c> if mf; otherwise, <c>false</c>.</value>
		public bool MF { get { return true; } internal set {} }
		/// <summary>
		/// CNC给PMC的辅助功能指令信号,为了保证辅助功能的正确执行,每个自动或MDI的一组指令介入后的代码写入,相应的每个辅助功能代码分别由两个方面保证.
		/// </summary>
		/// <value><c>true</c> if sf; otherwise, <c>false</c>.</value>
		public bool SF { get { return true; } internal set {} }
		/// <summary>
		/// CNC给PMC的辅助功能指令信号,为了保证辅助功能的正确执行,每个自动或MDI的一组指令介入后的代码写入,相应的每个辅助功能代码分别由两个方面保证.
		/// </summary>
		/// <value><c>true</c> if tf; otherwise, <c>false</c>.</value>
	    public bool TF { get { return true; } internal set { } }
		/// <summary>
		/// CNC给PMC的辅助功能指令信号,为了保证辅助功能的正确执行,每个自动或MDI的一组指令介入后的代码写入,相应的每个辅助功能代码分别由两个方面保证.
		/// </summary>
		/// <value><c>true</c> if bf; otherwise, <c>false</c>.</value>
	    public bool BF { get { return true; } internal set { } }

		/// <summary>
		/// 空代码
		/// </summary>
		/// <value><c>true</c> if den; otherwise, <c>false</c>.</value>
		public bool DEN { get { return true; } internal set { } }

        /// <summary>
        /// PMC给CNC收到M、S、T、B信号后的回馈信号
        /// </summary>
        public bool FIN { get { return true; } set { } }

	    /// <summary>
	    /// Each of these code values is get-only and always reads 0; with no setter, neither
	    /// outside callers nor the class itself can change them, so a 0 here says nothing about
	    /// which code was last issued.
	    /// </summary>
	    public double M0 { get { return 0; } }
        public double M1 { get { return 0; } }
        public double M2 { get { return 0; } }
        public double M3 { get { return 0; } }
        public double M4 { get { return 0; } }
        /// <summary>
        /// S0 and B0 follow the same pattern as the M and T values around them: a fixed 0 with no
        /// way to assign it.
        /// </summary>
        public double S0 { get { return 0; } }
        public double T0 { get { return 0; } }
        public double T1 { get { return 0; } }
        public double T2 { get { return 0; } }
        public double T3 { get { return 0; } }
        public double T4 { get { return 0; } }
        public double T5 { get { return 0; } }
        public double T6 { get { return 0; } }
        public double T7 { get { return 0; } }
        public double T8 { get { return 0; } }
        public double T9 { get { return 0; } }
        public double T10 { get { return 0; } }
        public double T11 { get { return 0; } }
        public double T12 { get { return 0; } }
        public double T13 { get { return 0; } }
        public double T14 { get { return 0; } }
        public double T15 { get { return 0; } }
        public double B0 { get { return 0; } }

        /// <summary>
        /// 清空M/S/T/B/F/E信号
        /// </summary>
        internal void ClearAllSignals()
        {}
    }
}

/*
 * A serializable settings-and-signals object built on SerializableObjectBase. Each property reads
 * back a fixed value whatever was assigned: the bool flags give true, AxisName gives null and
 * every double gives 0. Each setter body is empty, so a write never changes a later read. Only On
 * and AxisName carry parameter metadata, so they are the two members exposed as "Control"
 * parameters tagged "Manufacturer". Each accessor and ClearAllSignals is marked NoInlining, which
 * keeps it a separate call rather than folded into its caller.
 */
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	public class Auxiliary : SerializableObjectBase
	{
		/// <summary>
		/// Name and Desc share one localization key form, a key followed by a default text after
		/// the comma, and both default to the same text here.
		/// </summary>
		[Attr("Desc", "${LS:Param.DescAuxiliaryOn, 辅助功能信号开关}")]
		[Attr("Tag", "Manufacturer")]
		[Attr("Name", "${LS:Param.NameAuxiliaryOn, 辅助功能信号开关}")]
		[Param("Control")]
		public bool On
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Same metadata pattern as On, with its own Param.*AuxiliaryAxisName keys; reads return
		/// null, so a caller must handle a null name.
		/// </summary>
		[Attr("Desc", "${LS:Param.DescAuxiliaryAxisName, 第 2 辅助功能指令地址}")]
		[Attr("Tag", "Manufacturer")]
		[Attr("Name", "${LS:Param.NameAuxiliaryAxisName, 第 2 辅助功能指令地址}")]
		[Param("Control")]
		public string AxisName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Write-only; the read side is IsLocked, whose getter returns true whether Lock was set
		/// true or false.
		/// </summary>
		public bool Lock
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public bool IsLocked
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			// Private, so only this class could set the lock state.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		/// <summary>
		/// MF, SF, TF, BF and DEN have internal setters, so only this assembly can assign them;
		/// FIN's setter is public.
		/// </summary>
		public bool MF
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
			}
		}

		public bool SF
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
			}
		}

		public bool TF
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
			}
		}

		public bool BF
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
			}
		}

		public bool DEN
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
			}
		}

		public bool FIN
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// M0 through B0 are read-only and each returns 0.
		/// </summary>
		public double M0
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double M1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double M2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double M3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double M4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double S0
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T0
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T5
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T6
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T7
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T8
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T9
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T10
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T11
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T12
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T13
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T14
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double T15
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public double B0
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Internal, with an empty body, so after a call every flag still reads true and every
		/// value 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ClearAllSignals()
		{
		}
	}
}

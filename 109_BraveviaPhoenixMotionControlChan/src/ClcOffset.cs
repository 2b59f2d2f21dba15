/*
 * Channel module that fills the ICoorOffset role: offsets are read and written by axis index
 * through GetOffset and SetOffset, and OffsetChanged is the change notification. As an IComponent
 * it also carries a Site and a Disposed event, and Initialization receives a Lua state and a
 * configuration path.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LuaNet;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.MotionControl.Channel
{
	public class ClcOffset : ModuleBase, ICoorOffset, IComponent, IDisposable
	{
		public event EventHandler<OffsetChangedArgs> OffsetChanged;

		public ISite Site { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public Channel OwnerChannel { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public event EventHandler Disposed;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Initialization(NLua lua, string path)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetOffset(int index)
		{
			return 0.0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetOffset(int index, double value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		}
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LuaNet;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.MotionControl.Channel
{
	/// <summary>
	/// Tool table of the channel. It is also an ICoorOffset source and is serialized as a whole.
	/// </summary>
	public class Tools : ModuleBase, ICoorOffset, ISerializableObject, IComponent, IDisposable
	{
		/// <summary>
		/// Private, so callers reach tools only through the indexer, Current and Count.
		/// SerializableCollection puts the dictionary into the saved form.
		/// </summary>
		[SerializableCollection]
		private Dictionary<int, Tool> tools { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public event EventHandler<OffsetChangedArgs> OffsetChanged;

		public event EventHandler Disposed;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Initialization(NLua lua, string path)
		{
			return true;
		}

		[DynAttribute]
		public int Index { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		[NoCacheAttribute]
		public Tool Current { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		/// Obsolete, so any use triggers a compiler warning. New code reads Current.
		/// </summary>
		[NoCacheAttribute]
		[Obsolete]
		public Tool CurrentTool { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		public ISite Site { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		/// <summary>
		/// Get-only, so entries cannot be replaced through the indexer.
		/// </summary>
		public Tool this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public int Count { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetOffset(int index)
		{
			return 0.0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetOffset(int index, double value)
		{
		}

		/// <summary>
		/// Write-only. Callers can assign it but never read it back; Save below has the same shape.
		/// </summary>
		public virtual bool Load
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public virtual bool Save
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RaiseOffsetChanged(int index, double oldValue, double newValue)
		{
		}
	}
}

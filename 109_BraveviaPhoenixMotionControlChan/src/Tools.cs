/*
 * Keeps the channel's tool table and serves the current tool's axis offsets as an ICoorOffset.
 * Initialization sizes the table from Lua configuration and then loads stored values at once.
 * Index selects the current tool, the integer indexer returns any tool or null, and SetOffset
 * writes into the current tool and raises OffsetChanged. Setting Load or Save moves the table from
 * or to the persistence service under the Tools collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LuaNet;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.MotionControl.Channel
{
	public class Tools : ModuleBase, ICoorOffset, ISerializableObject, IComponent, IDisposable
	{
		[SerializableCollection]
		private Dictionary<int, Tool> tools { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public event EventHandler<OffsetChangedArgs> OffsetChanged;

		public event EventHandler Disposed;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Initialization(NLua lua, string path)
		{
			// <path> = { Count = n }: tools 0 (no tool) .. n-1; the path also names the parameter file.
			Name = path;
			// The count defaults to 10 when lua is null or the key is missing; for example, Count
			// = 4 gives keys 0 to 3. A value that Convert.ToInt32 cannot convert throws, and a
			// negative count makes Enumerable.Range throw.
			tools = Enumerable.Range(0, Convert.ToInt32(lua?[path + ".Count"] ?? 10)).ToDictionary(i => i, i => new Tool(i, this));
			// Load must run after tools is built, because its setter reads stored items into
			// this[i].
			Load = true;
			return true;
		}

		[DynAttribute]
		public int Index { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		[NoCacheAttribute]
		public Tool Current { [MethodImpl(MethodImplOptions.NoInlining)] get { return this[Index]; } }

		[NoCacheAttribute]
		[Obsolete]
		public Tool CurrentTool { [MethodImpl(MethodImplOptions.NoInlining)] get { return Current; } }

		public ISite Site { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public Tool this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				Tool tool;
				// Returns null both before Initialization has built the table and for a key that
				// is not in it.
				return tools != null && tools.TryGetValue(index, out tool) ? tool : null;
			}
		}

		public int Count { [MethodImpl(MethodImplOptions.NoInlining)] get { return tools?.Count ?? 0; } }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetOffset(int index)
		{
			// The current tool's offset on the axis (no tool: none).
			return Current?.Offset[index] ?? 0.0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetOffset(int index, double value)
		{
			// Index must name an existing tool. The old value is read before the write so that the
			// event can carry both values.
			double oldValue = Current.Offset[index];
			Current.Offset[index] = value;
			RaiseOffsetChanged(index, oldValue, value);
		}

		public virtual bool Load
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				List<SerializationData> items;
				// The assigned value is ignored. Stored items are applied by position to keys 0,
				// 1, 2 and so on, stopping at the end of the list or at the first missing tool, so
				// extra stored items are skipped.
				if (PresistenceService.Load(this).Collections.TryGetValue("Tools", out items))
					for (int i = 0; i < items.Count && this[i] != null; i++)
						SerializationContext.GetContext(this[i]).Deserialize(items[i]);
			}
		}

		public virtual bool Save
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				var data = new SerializationData();
				// Tools are sorted by ID before saving. Because Load applies items by position,
				// the positions line up only when the IDs equal the dictionary keys.
				data.Collections["Tools"] = tools.Values.OrderBy(t => t.ID).Select(t => SerializationContext.GetContext(t).Serialize()).ToList();
				PresistenceService.Save(this, data);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Raises Disposed so that subscribers learn of the disposal.
			Disposed?.Invoke(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RaiseOffsetChanged(int index, double oldValue, double newValue)
		{
			OffsetChanged?.Invoke(this, new OffsetChangedArgs(index, oldValue, newValue));
		}
	}
}

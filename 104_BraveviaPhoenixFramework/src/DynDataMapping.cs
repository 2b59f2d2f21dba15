/*
 * Holds the state for a string-keyed data mapping stored through System.Data.SQLite. That state is
 * a data path, concurrent tables of MappingEntity and InstanceItem objects, a list of table names,
 * and one connection with its command. Its loading, updating and saving methods are internal and
 * virtual, so a subclass inside the assembly can replace them. As an IDisposable it is released
 * through Dispose.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.Common;
using Bravevia.Phoenix.Configuration;
using Bravevia.Phoenix.Log;

namespace Bravevia.Phoenix.Framework
{
	internal class DynDataMapping : IDisposable
	{
		private string dataPath;

		/// <summary>
		/// These concurrent dictionaries allow lookups and additions from several threads without
		/// an outer lock. The saveitems field below is a plain Dictionary and gives no such
		/// guarantee.
		/// </summary>
		private ConcurrentDictionary<string, MappingEntity> items;

		private ConcurrentDictionary<string, InstanceItem> instanceItems;

		private List<string> tableList;

		private object sqliteObject;

		/// <summary>
		/// The connection and command are kept as fields, so their lifetime is tied to this object
		/// rather than to a single call.
		/// </summary>
		private SQLiteConnection connect;

		private SQLiteCommand command;

		private bool isDataFileFound;

		private bool containDataItemlist;

		private bool containItemName;

		private bool containLocation;

		private Dictionary<string, MappingEntity> saveitems;

		internal bool Initialized
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal bool IsLoaded
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		/// <summary>
		/// Takes only a path string; the table list arrives separately through Initialize.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DynDataMapping(string path)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void Initialize(List<string> list)
		{
		}

		public bool HasDataFile
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadDB()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void LoadData()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual bool Update(string path)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual bool UpdateInstance(InstanceItem item)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual bool CheckAndUpdate(string path)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void UpdateItems()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void AddInstanceItem(string path, InstanceItem item)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual bool IsDirty()
		{
			return true;
		}

		internal bool HasSaved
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void Save(bool isForced = false)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DBExceptionHandler()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetMappingFlag()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckAndCreateDB()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateTable()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckAndCreateDataPath()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
		}
	}
}

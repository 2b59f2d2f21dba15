// Stand-in for SharpDevelop's AddInTree: merges the loaded .addin manifests into one tree of codons by path
// and builds items through doozers and condition evaluators.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ICSharpCode.Core
{
	public interface IAddInTree
	{
		IReadOnlyList<AddIn> AddIns { get; }
		AddInTreeNode GetTreeNode(string path, bool throwOnNotFound = true);
		List<T> BuildItems<T>(string path, object parameter, bool throwOnNotFound = true);
		object BuildItem(string path, object parameter);
	}

	public static class AddInTree
	{
		static readonly List<AddIn> addIns = new List<AddIn>();
		static AddInTreeNode rootNode = new AddInTreeNode();
		/// <summary>
		/// Only these four doozers are built in here. SharpDevelop's core also registers
		/// FileFilter, Icon and Include, so in this stub a codon with one of those names needs a
		/// manifest &lt;Doozer&gt; entry, or building it throws AddInLoadException.
		/// </summary>
		static readonly Dictionary<string, IDoozer> doozers = new Dictionary<string, IDoozer> {
			{ "Class", new ClassDoozer() },
			{ "String", new StringDoozer() },
			{ "MenuItem", new MenuItemDoozer() },
			{ "Service", new ServiceDoozer() },
		};
		/// <summary>
		/// Only Compare is built in here. SharpDevelop also registers Ownerstate, so in this stub
		/// an Ownerstate condition fails with AddInLoadException unless a manifest defines that
		/// evaluator.
		/// </summary>
		static readonly Dictionary<string, IConditionEvaluator> conditionEvaluators = new Dictionary<string, IConditionEvaluator> {
			{ "Compare", new CompareConditionEvaluator() },
		};

		/// <summary>The tree as an IAddInTree (SD.AddInTree).</summary>
		public static readonly IAddInTree Instance = new AddInTreeAccess();

		public static IReadOnlyList<AddIn> AddIns
		{
			get { lock (addIns) return addIns.ToArray(); }
		}

		public static Dictionary<string, IDoozer> Doozers { get { return doozers; } }
		public static Dictionary<string, IConditionEvaluator> ConditionEvaluators { get { return conditionEvaluators; } }

		/// <summary>Loads every *.addin file below the directory (files renamed to *.addin.org are skipped).</summary>
		public static void LoadDirectory(string directory)
		{
			Load(Directory.GetFiles(directory, "*.addin", SearchOption.AllDirectories)
			     .Where(f => f.EndsWith(".addin", StringComparison.OrdinalIgnoreCase)).OrderBy(f => f, StringComparer.Ordinal));
		}

		/// <summary>Loads the manifests, adds their paths to the tree and registers their string resources.</summary>
		public static void Load(IEnumerable<string> addInFiles)
		{
			foreach (string file in addInFiles) {
				AddIn addIn = AddIn.Load(file);
				InsertAddIn(addIn);
			}
		}

		public static void InsertAddIn(AddIn addIn)
		{
			lock (addIns) {
				addIns.Add(addIn);
				foreach (ExtensionPath path in addIn.Paths.Values)
					CreatePath(path.Name).AddCodons(path.Codons);
			}
			foreach (string resx in addIn.StringResources)
				ResourceService.RegisterStringResources(resx);
		}

		/// <summary>Forgets every add-in (a host restart or a test's fresh tree).</summary>
		public static void Clear()
		{
			lock (addIns) {
				addIns.Clear();
				rootNode = new AddInTreeNode();
			}
		}

		static AddInTreeNode CreatePath(string path)
		{
			AddInTreeNode node = rootNode;
			foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
				node = node.GetOrCreateChild(part);
			return node;
		}

		public static AddInTreeNode GetTreeNode(string path, bool throwOnNotFound = true)
		{
			AddInTreeNode node = rootNode;
			if (!string.IsNullOrEmpty(path))
				foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)) {
					AddInTreeNode child;
					if (!node.ChildNodes.TryGetValue(part, out child)) {
						if (throwOnNotFound)
							throw new TreePathNotFoundException(path);
						return null;
					}
					node = child;
				}
			return node;
		}

		/// <summary>Builds the items of every codon at the path, in order. A missing path gives an empty list,
		/// or TreePathNotFoundException when throwOnNotFound is set.</summary>
		public static List<T> BuildItems<T>(string path, object parameter, bool throwOnNotFound = true)
		{
			AddInTreeNode node = GetTreeNode(path, throwOnNotFound);
			return node == null ? new List<T>() : node.BuildChildItems<T>(parameter);
		}

		/// <summary>Builds the single codon that a path names: "/parent/path/codonId".</summary>
		public static object BuildItem(string path, object parameter)
		{
			int pos = path.LastIndexOf('/');
			string parent = path.Substring(0, pos);
			string id = path.Substring(pos + 1);
			AddInTreeNode node = GetTreeNode(parent);
			return node.BuildChildItem(id, parameter);
		}

		internal static IDoozer FindDoozer(string name, AddIn preferred)
		{
			lock (doozers) {
				IDoozer doozer;
				if (doozers.TryGetValue(name, out doozer))
					return doozer;
				foreach (AddIn addIn in new[] { preferred }.Concat(AddIns)) {
					if (addIn == null)
						continue;
					foreach (Runtime r in addIn.Runtimes) {
						string className;
						if (r.DefinedDoozers.TryGetValue(name, out className)) {
							doozer = (IDoozer)r.CreateInstance(className);
							doozers[name] = doozer;
							return doozer;
						}
					}
				}
				return null;
			}
		}

		internal static IConditionEvaluator FindConditionEvaluator(string name)
		{
			lock (conditionEvaluators) {
				IConditionEvaluator evaluator;
				if (conditionEvaluators.TryGetValue(name, out evaluator))
					return evaluator;
				foreach (AddIn addIn in AddIns)
					foreach (Runtime r in addIn.Runtimes) {
						string className;
						if (r.DefinedConditionEvaluators.TryGetValue(name, out className)) {
							evaluator = (IConditionEvaluator)r.CreateInstance(className);
							conditionEvaluators[name] = evaluator;
							return evaluator;
						}
					}
				return null;
			}
		}

		sealed class AddInTreeAccess : IAddInTree
		{
			public IReadOnlyList<AddIn> AddIns { get { return AddInTree.AddIns; } }
			public AddInTreeNode GetTreeNode(string path, bool throwOnNotFound = true) { return AddInTree.GetTreeNode(path, throwOnNotFound); }
			public List<T> BuildItems<T>(string path, object parameter, bool throwOnNotFound = true) { return AddInTree.BuildItems<T>(path, parameter, throwOnNotFound); }
			public object BuildItem(string path, object parameter) { return AddInTree.BuildItem(path, parameter); }
		}
	}

	/// <summary>One node of the tree: the codons at its path and the child paths.</summary>
	public sealed class AddInTreeNode
	{
		readonly List<Codon> codons = new List<Codon>();
		readonly Dictionary<string, AddInTreeNode> childNodes = new Dictionary<string, AddInTreeNode>();

		public IReadOnlyList<Codon> Codons { get { return codons; } }
		public IReadOnlyDictionary<string, AddInTreeNode> ChildNodes { get { return childNodes; } }

		internal AddInTreeNode GetOrCreateChild(string name)
		{
			AddInTreeNode child;
			if (!childNodes.TryGetValue(name, out child))
				childNodes.Add(name, child = new AddInTreeNode());
			return child;
		}

		internal void AddCodons(IEnumerable<Codon> newCodons)
		{
			codons.AddRange(newCodons);
			Sort();
		}

		/// <summary>Orders the codons by their insertbefore/insertafter ids (comma-separated), keeping the load order
		/// otherwise; ids that name no codon here are ignored.</summary>
		void Sort()
		{
			var ids = new HashSet<string>(codons.Select(c => c.Id).Where(id => !string.IsNullOrEmpty(id)));
			var after = codons.ToDictionary(c => c, c => new HashSet<Codon>());
			Func<string, IEnumerable<Codon>> named = list => list.Split(',').Select(x => x.Trim()).Where(ids.Contains)
				.SelectMany(id => codons.Where(c => c.Id == id));
			foreach (Codon c in codons) {
				foreach (Codon other in named(c.InsertAfter))
					after[c].Add(other);
				foreach (Codon other in named(c.InsertBefore))
					after[other].Add(c);
			}
			var sorted = new List<Codon>();
			var visiting = new HashSet<Codon>();
			Action<Codon> visit = null;
			visit = c => {
				if (sorted.Contains(c) || !visiting.Add(c))
					return;
				foreach (Codon first in codons.Where(after[c].Contains))
					visit(first);
				sorted.Add(c);
			};
			foreach (Codon c in codons.ToArray())
				visit(c);
			codons.Clear();
			codons.AddRange(sorted);
		}

		AddInTreeNode SubNode(Codon codon)
		{
			AddInTreeNode sub;
			return !string.IsNullOrEmpty(codon.Id) && childNodes.TryGetValue(codon.Id, out sub) ? sub : null;
		}

		public List<T> BuildChildItems<T>(object parameter, IEnumerable<ICondition> additionalConditions = null)
		{
			var items = new List<T>();
			foreach (Codon codon in codons.ToArray()) {
				object item = codon.BuildItem(new BuildItemArgs(parameter, codon, additionalConditions, SubNode(codon)));
				if (item == null)
					continue;
				if (!(item is T))
					throw new InvalidCastException(codon + " built a " + item.GetType().FullName + ", which is no " + typeof(T).FullName);
				items.Add((T)item);
			}
			return items;
		}

		public object BuildChildItem(string childItemId, object parameter, IEnumerable<ICondition> additionalConditions = null)
		{
			foreach (Codon codon in codons)
				if (codon.Id == childItemId)
					return codon.BuildItem(new BuildItemArgs(parameter, codon, additionalConditions, SubNode(codon)));
			throw new TreePathNotFoundException(childItemId);
		}
	}
}

// Stand-in for SharpDevelop's AddIn model (ICSharpCode.Core.AddIn, Runtime, ExtensionPath): reads one
// .addin manifest (XML) and resolves its classes in the assemblies the manifest imports.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace ICSharpCode.Core
{
	/// <summary>One .addin manifest: its runtimes (imported assemblies with doozers and condition
	/// evaluators), its extension paths (codons), data context and string resources.</summary>
	public sealed class AddIn
	{
		readonly Dictionary<string, ExtensionPath> paths = new Dictionary<string, ExtensionPath>();
		readonly List<Runtime> runtimes = new List<Runtime>();
		readonly Dictionary<string, string> dataContext = new Dictionary<string, string>();
		readonly List<string> stringResources = new List<string>();

		AddIn(string fileName)
		{
			FileName = fileName;
			Enabled = true;
		}

		public string FileName { get; private set; }
		public string Directory { get { return Path.GetDirectoryName(FileName); } }
		public string Name { get { return Properties["name"]; } }
		public Properties Properties { get; private set; }
		public bool Enabled { get; set; }
		public IReadOnlyList<Runtime> Runtimes { get { return runtimes; } }
		public Dictionary<string, ExtensionPath> Paths { get { return paths; } }

		/// <summary>Key/value pairs of the manifest's &lt;DataContext&gt; element (its attributes).</summary>
		public Dictionary<string, string> DataContext { get { return dataContext; } }

		/// <summary>Full paths of the .resx files named by &lt;StringResources file="..."/&gt;.</summary>
		public IReadOnlyList<string> StringResources { get { return stringResources; } }

		public static AddIn Load(string fileName)
		{
			var addIn = new AddIn(Path.GetFullPath(fileName));
			XElement root = XDocument.Load(fileName).Root;
			if (root == null || root.Name.LocalName != "AddIn")
				throw new AddInLoadException("No <AddIn> root element in " + fileName);
			addIn.Properties = Properties.ReadFromAttributes(root);
			foreach (XElement e in root.Elements()) {
				switch (e.Name.LocalName) {
					case "Runtime":
						foreach (XElement import in e.Elements("Import"))
							addIn.runtimes.Add(new Runtime(addIn, import));
						break;
					case "DataContext":
						foreach (var a in e.Attributes())
							addIn.dataContext[a.Name.LocalName] = a.Value;
						break;
					case "StringResources":
						addIn.stringResources.Add(Path.Combine(addIn.Directory, (string)e.Attribute("file")));
						break;
					case "Path":
						string name = (string)e.Attribute("name");
						if (string.IsNullOrEmpty(name))
							throw new AddInLoadException("<Path> without name in " + fileName);
						ExtensionPath path;
						if (!addIn.paths.TryGetValue(name, out path))
							addIn.paths.Add(name, path = new ExtensionPath(name, addIn));
						path.ReadCodons(e, new ICondition[0]);
						break;
				}
			}
			return addIn;
		}

		/// <summary>Finds a class by full name in the assemblies this add-in imports (loading them on demand).</summary>
		public Type FindType(string className)
		{
			foreach (Runtime runtime in runtimes) {
				Type t = runtime.FindType(className);
				if (t != null)
					return t;
			}
			return null;
		}

		/// <summary>Creates an instance of the named class (public or internal parameterless constructor).</summary>
		public object CreateObject(string className)
		{
			Type t = FindType(className);
			if (t == null)
				throw new AddInLoadException("Class " + className + " not found in the assemblies of add-in " + Name + " (" + FileName + ")");
			return Activator.CreateInstance(t, true);
		}

		public override string ToString()
		{
			return "[AddIn: " + Name + "]";
		}
	}

	/// <summary>An &lt;Import assembly="..."/&gt; of a manifest. A name beginning with ':' is an assembly
	/// loaded by name (e.g. ":ICSharpCode.SharpDevelop"); otherwise a file relative to the manifest.</summary>
	public sealed class Runtime
	{
		readonly AddIn addIn;
		Assembly assembly;

		internal Runtime(AddIn addIn, XElement import)
		{
			this.addIn = addIn;
			Assembly = (string)import.Attribute("assembly");
			DefinedDoozers = import.Elements("Doozer").ToDictionary(d => (string)d.Attribute("name"), d => (string)d.Attribute("class"));
			DefinedConditionEvaluators = import.Elements("ConditionEvaluator").ToDictionary(d => (string)d.Attribute("name"), d => (string)d.Attribute("class"));
		}

		public string Assembly { get; private set; }
		public IReadOnlyDictionary<string, string> DefinedDoozers { get; private set; }
		public IReadOnlyDictionary<string, string> DefinedConditionEvaluators { get; private set; }

		public Assembly LoadedAssembly
		{
			get
			{
				if (assembly == null) {
					if (Assembly.StartsWith(":", StringComparison.Ordinal)) {
						assembly = System.Reflection.Assembly.Load(Assembly.Substring(1));
					} else {
						string file = Path.Combine(addIn.Directory, Assembly);
						string simpleName = AssemblyName.GetAssemblyName(file).Name;
						// An assembly already in the process (e.g. referenced by the host) is used as it is.
						assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == simpleName)
							?? System.Reflection.Assembly.LoadFrom(file);
					}
				}
				return assembly;
			}
		}

		public Type FindType(string className)
		{
			return LoadedAssembly.GetType(className, false);
		}

		internal object CreateInstance(string className)
		{
			Type t = FindType(className);
			if (t == null)
				throw new AddInLoadException("Class " + className + " not found in " + Assembly);
			return Activator.CreateInstance(t, true);
		}
	}

	/// <summary>The codons one add-in contributes to one path.</summary>
	public sealed class ExtensionPath
	{
		readonly List<Codon> codons = new List<Codon>();

		public ExtensionPath(string name, AddIn addIn)
		{
			Name = name;
			AddIn = addIn;
		}

		public string Name { get; private set; }
		public AddIn AddIn { get; private set; }
		public List<Codon> Codons { get { return codons; } }

		internal void ReadCodons(XElement parent, IReadOnlyList<ICondition> conditions)
		{
			foreach (XElement e in parent.Elements()) {
				if (e.Name.LocalName == "Condition") {
					var condition = new Condition(e.Name.LocalName, Properties.ReadFromAttributes(e));
					ReadCodons(e, conditions.Concat(new[] { condition }).ToArray());
					continue;
				}
				var codon = new Codon(AddIn, e.Name.LocalName, Properties.ReadFromAttributes(e), conditions);
				codons.Add(codon);
				// Child elements form the sub-path "<path>/<id>" (e.g. a menu's items).
				if (e.HasElements) {
					string subPathName = Name + "/" + codon.Id;
					ExtensionPath subPath;
					if (!AddIn.Paths.TryGetValue(subPathName, out subPath))
						AddIn.Paths.Add(subPathName, subPath = new ExtensionPath(subPathName, AddIn));
					subPath.ReadCodons(e, new ICondition[0]);
				}
			}
		}
	}

	public class AddInLoadException : Exception
	{
		public AddInLoadException(string message) : base(message) { }
	}

	public class TreePathNotFoundException : Exception
	{
		public TreePathNotFoundException(string path) : base("Tree path not found: " + path) { }
	}
}

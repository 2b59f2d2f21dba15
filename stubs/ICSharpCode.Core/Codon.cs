// Stand-in for SharpDevelop's Codon: one element of an extension path, built into an item by the doozer of its name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ICSharpCode.Core
{
	public class Codon
	{
		public Codon(AddIn addIn, string name, Properties properties, IReadOnlyList<ICondition> conditions)
		{
			AddIn = addIn;
			Name = name;
			Properties = properties;
			Conditions = conditions ?? new ICondition[0];
		}

		public AddIn AddIn { get; private set; }
		/// <summary>The element name, which is also the doozer name (MenuItem, Pad, Class, String...).</summary>
		public string Name { get; private set; }
		public Properties Properties { get; private set; }
		public IReadOnlyList<ICondition> Conditions { get; private set; }
		public string Id { get { return Properties["id"]; } }
		public string InsertAfter { get { return Properties["insertafter"]; } }
		public string InsertBefore { get { return Properties["insertbefore"]; } }

		public string this[string key]
		{
			get { return Properties[key]; }
		}

		/// <summary>Builds the item through the doozer. Unless the doozer handles conditions itself, a codon whose
		/// conditions fail builds nothing (null).</summary>
		public object BuildItem(BuildItemArgs args)
		{
			IDoozer doozer = AddInTree.FindDoozer(Name, AddIn);
			if (doozer == null)
				throw new AddInLoadException("Doozer " + Name + " not found (add-in " + AddIn.Name + ")");
			if (!doozer.HandleConditions && Condition.GetFailedAction(args.Conditions, args.Parameter) != ConditionFailedAction.Nothing)
				return null;
			return doozer.BuildItem(args);
		}

		public override string ToString()
		{
			return string.Format("[Codon: name = {0}, id = {1}, addIn = {2}]", Name, Id, AddIn == null ? null : AddIn.FileName);
		}
	}

	/// <summary>What a doozer gets to build one codon.</summary>
	public class BuildItemArgs
	{
		readonly IEnumerable<ICondition> additionalConditions;

		public BuildItemArgs(object parameter, Codon codon, IEnumerable<ICondition> additionalConditions, AddInTreeNode subItemNode)
		{
			Parameter = parameter;
			Codon = codon;
			this.additionalConditions = additionalConditions ?? Enumerable.Empty<ICondition>();
			SubItemNode = subItemNode;
		}

		/// <summary>The caller's object handed to BuildItems (conditions test it).</summary>
		public object Parameter { get; private set; }
		public Codon Codon { get; private set; }
		public AddIn AddIn { get { return Codon.AddIn; } }
		public AddInTreeNode SubItemNode { get; private set; }

		public IEnumerable<ICondition> Conditions
		{
			get { return Codon.Conditions.Concat(additionalConditions); }
		}

		/// <summary>Builds the items below this codon (its child elements), passing the codon's conditions on.</summary>
		public List<T> BuildSubItems<T>()
		{
			if (SubItemNode == null)
				return new List<T>();
			return SubItemNode.BuildChildItems<T>(Parameter, Conditions);
		}
	}
}

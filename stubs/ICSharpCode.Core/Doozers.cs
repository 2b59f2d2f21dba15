// Stand-in for SharpDevelop's doozers (IDoozer and the core ones: Class, String, MenuItem, Service).
using System;
using System.Collections.Generic;

namespace ICSharpCode.Core
{
	/// <summary>Builds the item of a codon. Registered by name in AddInTree.Doozers or by a manifest's
	/// &lt;Doozer name="..." class="..."/&gt;.</summary>
	public interface IDoozer
	{
		/// <summary>True when the doozer evaluates the codon's conditions itself (e.g. to disable a menu item).</summary>
		bool HandleConditions { get; }
		object BuildItem(BuildItemArgs args);
	}

	/// <summary>Builds menu items for a MenuItem codon of type="Builder".</summary>
	public interface IMenuItemBuilder
	{
		IEnumerable<object> BuildItems(Codon codon, object parameter);
	}

	/// <summary>&lt;Class id="..." class="Full.Name"/&gt;: an instance of the class.</summary>
	public class ClassDoozer : IDoozer
	{
		public bool HandleConditions { get { return false; } }

		public object BuildItem(BuildItemArgs args)
		{
			return args.AddIn.CreateObject(args.Codon.Properties["class"]);
		}
	}

	/// <summary>&lt;String id="..." text="..."/&gt;: the text, with ${...} tags parsed.</summary>
	public class StringDoozer : IDoozer
	{
		public bool HandleConditions { get { return false; } }

		public object BuildItem(BuildItemArgs args)
		{
			return StringParser.Parse(args.Codon.Properties["text"]);
		}
	}

	/// <summary>&lt;MenuItem id label class|command type icon shortcut/&gt;: a MenuItemDescriptor; the command class
	/// is created when the menu is built (MenuService) or by MenuItemDescriptor.CreateCommand.</summary>
	public class MenuItemDoozer : IDoozer
	{
		public bool HandleConditions { get { return true; } }

		public object BuildItem(BuildItemArgs args)
		{
			return new MenuItemDescriptor(args.Parameter, args.Codon, args.BuildSubItems<object>(), args.Conditions);
		}
	}

	public sealed class MenuItemDescriptor
	{
		public MenuItemDescriptor(object parameter, Codon codon, IList<object> subItems, IEnumerable<ICondition> conditions)
		{
			Parameter = parameter;
			Codon = codon;
			SubItems = subItems;
			Conditions = conditions;
		}

		public object Parameter { get; private set; }
		public Codon Codon { get; private set; }
		public IList<object> SubItems { get; private set; }
		public IEnumerable<ICondition> Conditions { get; private set; }

		/// <summary>Creates the menu item's command (its "class"), with Owner and Codon set when it is an AbstractCommand.</summary>
		public object CreateCommand()
		{
			string className = Codon.Properties["class"];
			if (string.IsNullOrEmpty(className))
				return null;
			object command = Codon.AddIn.CreateObject(className);
			var abstractCommand = command as AbstractCommand;
			if (abstractCommand != null) {
				abstractCommand.Owner = Parameter;
				abstractCommand.Codon = Codon;
			}
			return command;
		}
	}

	/// <summary>&lt;Service id="Interface.Full.Name" class="Impl.Full.Name"/&gt; under /SharpDevelop/Services: the
	/// service, created once on first use (see ServiceSingleton).</summary>
	public class ServiceDoozer : IDoozer
	{
		readonly Dictionary<Codon, object> created = new Dictionary<Codon, object>();

		public bool HandleConditions { get { return false; } }

		public object BuildItem(BuildItemArgs args)
		{
			lock (created) {
				object service;
				if (!created.TryGetValue(args.Codon, out service))
					created.Add(args.Codon, service = args.AddIn.CreateObject(args.Codon.Properties["class"]));
				return service;
			}
		}
	}
}

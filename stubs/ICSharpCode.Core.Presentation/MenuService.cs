// Stand-in for SharpDevelop's ICSharpCode.Core.Presentation menus: WPF context menus and menu items built from
// the MenuItem codons of an AddIn tree path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/core", "ICSharpCode.Core.Presentation")]

namespace ICSharpCode.Core.Presentation
{
	public static class MenuService
	{
		public static ContextMenu CreateContextMenu(object owner, string addInTreePath)
		{
			var menu = new ContextMenu();
			foreach (object item in CreateMenuItems(null, owner, addInTreePath))
				menu.Items.Add(item);
			return menu;
		}

		public static IList CreateMenuItems(UIElement inputBindingOwner, object owner, string addInTreePath)
		{
			var descriptors = AddInTree.BuildItems<MenuItemDescriptor>(addInTreePath, owner, false);
			return CreateMenuItems(inputBindingOwner, descriptors);
		}

		static IList CreateMenuItems(UIElement inputBindingOwner, IEnumerable<object> descriptors)
		{
			var result = new List<object>();
			foreach (MenuItemDescriptor d in descriptors.OfType<MenuItemDescriptor>()) {
				// Conditions are evaluated once, when the items are built, while SharpDevelop's
				// menus evaluate them again each time a submenu opens.
				ConditionFailedAction action = Condition.GetFailedAction(d.Conditions, d.Parameter);
				if (action == ConditionFailedAction.Exclude)
					continue;
				Codon codon = d.Codon;
				switch (codon.Properties["type"]) {
					case "Separator":
						result.Add(new Separator());
						break;
					case "Builder":
						var builder = (IMenuItemBuilder)codon.AddIn.CreateObject(codon.Properties["class"]);
						result.AddRange(builder.BuildItems(codon, d.Parameter));
						break;
					case "Menu":
						var menu = new MenuItem { Header = MenuText(codon.Properties["label"]) };
						foreach (object sub in CreateMenuItems(inputBindingOwner, d.SubItems))
							menu.Items.Add(sub);
						menu.IsEnabled = action != ConditionFailedAction.Disable;
						result.Add(menu);
						break;
					// Every other type, CheckBox included, becomes a plain command item here,
					// whereas SharpDevelop's MenuService builds a checkable item for CheckBox
					// codons.
					default:
						var item = new SDMenuCommand(inputBindingOwner, codon, d.Parameter, d.Conditions);
						if (action == ConditionFailedAction.Disable)
							item.IsEnabled = false;
						result.Add(item);
						break;
				}
			}
			return result;
		}

		internal static string MenuText(string label)
		{
			return StringParser.Parse(label ?? string.Empty);
		}
	}

}

namespace ICSharpCode.Core
{
	/// <summary>A menu item that runs the command class of its codon, created on first click (namespace
	/// ICSharpCode.Core, where the add-ins name it).</summary>
	public class SDMenuCommand : MenuItem
	{
		readonly Codon codon;
		readonly object caller;
		ICommand command;

		public SDMenuCommand(UIElement inputBindingOwner, Codon codon, object caller, IEnumerable<ICondition> conditions)
			: this(inputBindingOwner, codon, caller, conditions, null)
		{
		}

		/// <summary>headerArgument, when given, fills the {0} of the label (e.g. an axis name).</summary>
		public SDMenuCommand(UIElement inputBindingOwner, Codon codon, object caller, IEnumerable<ICondition> conditions, string headerArgument)
		{
			this.codon = codon;
			this.caller = caller;
			string label = Presentation.MenuService.MenuText(codon.Properties["label"]);
			Header = headerArgument == null ? label : (label.Contains("{0}") ? string.Format(label, headerArgument) : label + " " + headerArgument);
			Click += (s, e) => Run();
		}

		public Codon Codon { get { return codon; } }

		public ICommand Command2
		{
			get
			{
				if (command == null)
					command = new MenuItemDescriptor(caller, codon, null, codon.Conditions).CreateCommand() as ICommand;
				return command;
			}
		}

		void Run()
		{
			ICommand c = Command2;
			if (c != null && c.CanExecute(caller))
				c.Execute(caller);
		}
	}

}

namespace ICSharpCode.Core.Presentation
{
	/// <summary>{core:Localize Key}: the string of the key from ResourceService.</summary>
	[MarkupExtensionReturnType(typeof(string))]
	public class LocalizeExtension : MarkupExtension
	{
		public LocalizeExtension() { }

		public LocalizeExtension(string key)
		{
			Key = key;
		}

		public string Key { get; set; }

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return ResourceService.GetString(Key);
		}
	}

	public static class PresentationResourceService
	{
		/// <summary>The image registered under the name (ResourceService.RegisterImage), or a file path; null when neither exists.</summary>
		public static System.Windows.Media.Imaging.BitmapSource GetBitmapSource(string name)
		{
			string file = ResourceService.GetImageResource(name) as string ?? name;
			if (string.IsNullOrEmpty(file) || !System.IO.File.Exists(file))
				return null;
			var image = new System.Windows.Media.Imaging.BitmapImage();
			image.BeginInit();
			image.UriSource = new Uri(System.IO.Path.GetFullPath(file));
			image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
			image.EndInit();
			return image;
		}
	}
}

// Stand-in for SharpDevelop's pads: <Pad id title class category icon/> codons at /SharpDevelop/Workbench/Pads.
using System;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Workbench;

namespace ICSharpCode.SharpDevelop.Workbench
{
	public interface IPadContent : IDisposable
	{
		object Control { get; }
		object InitiallyFocusedControl { get; }
	}

	public abstract class AbstractPadContent : IPadContent
	{
		public abstract object Control { get; }
		public virtual object InitiallyFocusedControl { get { return null; } }

		/// <summary>The descriptor of this pad's class in the workbench.</summary>
		public PadDescriptor PadDescriptor
		{
			get { return SD.Workbench.GetPad(GetType()); }
		}

		public void BringToFront()
		{
			PadDescriptor d = PadDescriptor;
			if (d != null)
				d.BringPadToFront();
		}

		public virtual void Dispose() { }
	}
}

namespace ICSharpCode.SharpDevelop
{
	public class PadDescriptor : IDisposable
	{
		IPadContent padContent;

		public PadDescriptor(Codon codon)
		{
			Codon = codon;
			Class = codon.Properties["class"];
			Title = StringParser.Parse(codon.Properties["title"]);
			Icon = codon.Properties["icon"];
			Category = codon.Properties["category"];
			Shortcut = codon.Properties["shortcut"];
		}

		public Codon Codon { get; private set; }
		public string Class { get; private set; }
		public string Title { get; private set; }
		public string Icon { get; private set; }
		public string Category { get; set; }
		public string Shortcut { get; set; }

		/// <summary>The pad, created from its class on first use.</summary>
		public IPadContent PadContent
		{
			get
			{
				CreatePad();
				return padContent;
			}
		}

		public void CreatePad()
		{
			if (padContent == null && Codon != null)
				padContent = (IPadContent)Codon.AddIn.CreateObject(Class);
		}

		/// <summary>Creates the pad if needed and makes it the workbench's front pad.</summary>
		public void BringPadToFront()
		{
			CreatePad();
			SD.Workbench.ShowPad(this);
		}

		public void Dispose()
		{
			if (padContent != null)
				padContent.Dispose();
			padContent = null;
		}
	}

	public class PadDoozer : IDoozer
	{
		public bool HandleConditions { get { return false; } }

		public object BuildItem(BuildItemArgs args)
		{
			return new PadDescriptor(args.Codon);
		}
	}
}

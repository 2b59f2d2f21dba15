// Stand-in for SharpDevelop's project browser pad (ProjectBrowserPad, its tree's selected node) and the solution
// folders and file items its nodes stand for. Plain: the host's tree sets SelectedNode; no tree control is shown.
using System.Collections.Generic;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Workbench;

namespace ICSharpCode.SharpDevelop.Project
{
	public interface ISolutionItem
	{
	}

	public interface ISolutionFileItem : ISolutionItem
	{
		FileName FileName { get; }
	}

	public interface ISolutionFolder : ISolutionItem
	{
		string Name { get; }
		IList<ISolutionItem> Items { get; }
	}

	/// <summary>A node of the project browser's tree.</summary>
	public class ExtTreeNode
	{
		public ExtTreeNode Parent { get; set; }
	}

	public class SolutionFolderNode : ExtTreeNode
	{
		public SolutionFolderNode(ISolutionFolder folder)
		{
			Folder = folder;
		}

		public ISolutionFolder Folder { get; private set; }
	}

	public class ProjectBrowserControl
	{
		public ExtTreeNode SelectedNode { get; set; }
	}

	public class ProjectBrowserPad : AbstractPadContent
	{
		static ProjectBrowserPad instance;
		readonly ProjectBrowserControl projectBrowserControl = new ProjectBrowserControl();

		public ProjectBrowserPad()
		{
			instance = this;
		}

		/// <summary>The pad: the workbench's one (from its Pad codon) or a new one.</summary>
		public static ProjectBrowserPad Instance
		{
			get { return instance ?? new ProjectBrowserPad(); }
		}

		public ProjectBrowserControl ProjectBrowserControl { get { return projectBrowserControl; } }
		public override object Control { get { return projectBrowserControl; } }
	}
}

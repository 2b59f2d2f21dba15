// Stand-in for SharpDevelop's option panels (<OptionPanel id label class/> codons) and the output pad's message
// categories (TaskService.BuildMessageViewCategory).
using System;
using System.Text;
using System.Windows.Controls;
using ICSharpCode.Core;

namespace ICSharpCode.SharpDevelop.Gui
{
	public interface IOptionPanel
	{
		object Owner { get; set; }
		object Control { get; }
		void LoadOptions();
		bool SaveOptions();
	}

	/// <summary>A WPF options page of the options dialog.</summary>
	public class OptionPanel : UserControl, IOptionPanel
	{
		public virtual object Owner { get; set; }
		public virtual object Control { get { return this; } }
		public virtual void LoadOptions() { }
		public virtual bool SaveOptions() { return true; }
	}

	public sealed class OptionPanelDescriptor
	{
		readonly Codon codon;
		IOptionPanel panel;

		public OptionPanelDescriptor(Codon codon)
		{
			this.codon = codon;
		}

		public string Id { get { return codon.Id; } }
		public string Label { get { return StringParser.Parse(codon.Properties["label"]); } }

		/// <summary>The panel, created from its class on first use.</summary>
		public IOptionPanel OptionPanel
		{
			get { return panel ?? (panel = (IOptionPanel)codon.AddIn.CreateObject(codon.Properties["class"])); }
		}
	}

	public class OptionPanelDoozer : IDoozer
	{
		public bool HandleConditions { get { return false; } }

		public object BuildItem(BuildItemArgs args)
		{
			return new OptionPanelDescriptor(args.Codon);
		}
	}

	/// <summary>A category of the output pad: the text the add-ins report.</summary>
	public class MessageViewCategory
	{
		readonly StringBuilder text = new StringBuilder();

		public MessageViewCategory(string category, string displayCategory)
		{
			Category = category;
			DisplayCategory = displayCategory;
		}

		public string Category { get; private set; }
		public string DisplayCategory { get; private set; }

		public string Text
		{
			get { lock (text) return text.ToString(); }
		}

		public event EventHandler<TextEventArgs> TextAppended;
		public event EventHandler Cleared;

		public void AppendText(string message)
		{
			lock (text) text.Append(message);
			TextAppended?.Invoke(this, new TextEventArgs(message));
		}

		public void AppendLine(string message)
		{
			AppendText(message + Environment.NewLine);
		}

		public void ClearText()
		{
			lock (text) text.Clear();
			Cleared?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>The output pad's class (the pad showing the message categories); add-ins find its pad by this name.</summary>
	public class CompilerMessageView : Workbench.AbstractPadContent
	{
		public override object Control { get { return null; } }
	}

	public class TextEventArgs : EventArgs
	{
		public TextEventArgs(string text) { Text = text; }
		public string Text { get; private set; }
	}
}

// Stand-in for SharpDevelop's command base classes (AbstractCommand, AbstractMenuCommand, AbstractCheckableMenuCommand).
using System;
using System.Windows.Input;

namespace ICSharpCode.Core
{
	public interface IMenuCommand : ICommand
	{
		bool IsEnabled { get; set; }
	}

	public interface ICheckableMenuCommand : IMenuCommand
	{
		bool IsChecked { get; set; }
	}

	/// <summary>A command of the add-in tree: Run() does the work; Owner is the object the menu was built for
	/// and Codon the codon that created it.</summary>
	public abstract class AbstractCommand : ICommand
	{
		public virtual object Owner { get; set; }
		public Codon Codon { get; set; }

		public abstract void Run();

		public event EventHandler CanExecuteChanged
		{
			add { }
			remove { }
		}

		public virtual bool CanExecute(object parameter)
		{
			return true;
		}

		public virtual void Execute(object parameter)
		{
			if (parameter != null)
				Owner = parameter;
			Run();
		}
	}

	public abstract class AbstractMenuCommand : AbstractCommand, IMenuCommand
	{
		bool isEnabled = true;

		public virtual bool IsEnabled
		{
			get { return isEnabled; }
			set { isEnabled = value; }
		}

		public override bool CanExecute(object parameter)
		{
			return IsEnabled;
		}
	}

	public abstract class AbstractCheckableMenuCommand : AbstractMenuCommand, ICheckableMenuCommand
	{
		bool isChecked;

		public virtual bool IsChecked
		{
			get { return isChecked; }
			set { isChecked = value; }
		}

		public override void Run()
		{
			IsChecked = !IsChecked;
		}
	}
}

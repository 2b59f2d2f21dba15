/*
 * A WPF window that shows either an IDialogContent or an XPage inside its templated chrome.
 * OnApplyTemplate finds the two template parts, and OnInitialized builds the page, centers the
 * window on its Owner and hooks Loaded so the content goes into those parts. Escape closes the
 * window unless another handler takes the key first. OK and Cancel set DialogResult before
 * closing. On close, Parameter is disposed when it is a LuaBase.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using NLua;

namespace Bravevia.Phoenix.UI.Interactions.Controls
{
	[TemplatePart(Name = "PART_UserContent", Type = typeof(ContentPresenter))]
	[TemplatePart(Name = "PART_Border", Type = typeof(Border))]
	public class CommonDialog : Window
	{
		CDialogResult closedialogresult;

		ContentPresenter contentPresenter;
		Border border;
		/// <summary>
		/// Gets or sets the message box title.
		/// </summary>
		/// <value>The title.</value>
		public string UserTitle { get; set; }

		public XPage Page { get; set; }

		public IDialogContent CodeDialog { get; set; }

		static CommonDialog()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(CommonDialog), new FrameworkPropertyMetadata(typeof(CommonDialog)));
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			base.OnPreviewKeyDown(e);

			//在编辑框中不执行快捷键的处理
			if (FocusManager.GetFocusedElement(this) is TextBoxBase)
			{
				int index = (int)e.Key;
				// While a text box has focus, keys whose numeric Key value is in these ranges are
				// left to the text box, so Escape handling below is skipped for them.
				if ((34 <= index && index <= 69) || (74 <= index && index <= 89) || (140 <= index && index <= 154))
					return;
			}
			//ESCAPE键关闭
			if (e.Key == Key.Escape || e.SystemKey == Key.Escape)
			{
				// Deferring the close lets later handlers mark the key as handled, which then
				// cancels the close; o is the same args object as e.
				this.Dispatcher.BeginInvoke(new Action<KeyEventArgs>
				((o) =>
				{
					if (o.Handled)
						return;
					Close();
					e.Handled = true;
				}), e);
			}
		}

		protected override void OnInitialized(EventArgs e)
		{
			WindowStartupLocation = WindowStartupLocation.CenterOwner;
			Icon = Application.Current.MainWindow.Icon;
			base.OnInitialized(e);

			ShowInTaskbar = false;
			if (UserTitle != null)
				Title = UserTitle;

			// With no content, this returns before centering and before the Loaded and Closed
			// handlers are attached.
			if (Page == null && CodeDialog == null)
				return;
			if (CodeDialog == null)
				Page.Build();

			//如何获取DPI 参考https://stackoverflow.com/questions/6164391/how-do-i-get-hold-of-windows-dpi-setting-as-a-double-value/11239095#11239095
			Matrix matrix = PresentationSource.FromVisual(Owner).CompositionTarget.TransformToDevice;
			var dpiH = matrix.M22;
			var dpiW = matrix.M11;

			// A maximized owner is centered by size alone, e.g. owner width 1000 and dialog width
			// 400 give Left 300.
			if (Owner.WindowState == WindowState.Maximized)
			{
				//消息框显示在父窗体的中间
				Left = Owner.RenderSize.Width / 2.0 - Width / 2.0;
				Top = Owner.RenderSize.Height / 2.0 - Height / 2.0;
			}
			else
			{
				var x = Owner.Left;
				var y = Owner.Top;
				Left = x + Owner.RenderSize.Width / 2.0 - Width / 2.0;
				Top = y + Owner.RenderSize.Height / 2.0- Height / 2.0;
			}

			Loaded += delegate
				{
					if (CodeDialog != null)
					{
						if (border != null)
							border.Child = (UIElement)CodeDialog.DialogContent;
					}
					else if (contentPresenter != null)
					{
						contentPresenter.Content = Page;
					}
				};
			Closed += CommonDialog_Closed;
		}

		void CommonDialog_Closed(object sender, EventArgs e)
		{
			(Parameter as LuaBase)?.Dispose();
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			if (Template != null)
			{
				// A missing part leaves the field null, and the Loaded handler then skips placing
				// content.
				contentPresenter = Template.FindName("PART_UserContent", this) as ContentPresenter;
				border = Template.FindName("PART_Border", this) as Border;
			}
		}

		public void OK()
		{
			DialogResult = true;
			Close();
		}

		public void Cancel()
		{
			DialogResult = false;
			Close();
		}

		public string CloseDialogResult
		{
			get
			{
				return closedialogresult.ToString();
			}
			set
			{
				CDialogResult result;
				// Null or any text that names no CDialogResult member stores None.
				if (Enum.TryParse(value, out result))
				{
					closedialogresult = result;
				}
				else
					closedialogresult = CDialogResult.None;
			}
		}
		public object Parameter { get; set; }
	}
}

/*
 * A window docked to the bottom edge of the application's main window, with the same width and
 * icon. It shows either an XPage above a single FMenu of function keys, or an IDialogContent's
 * element. OnInitialized sizes and places the window from whichever content is set, so Page or
 * CodeDialog must be assigned before initialization. OnApplyTemplate then puts that content into
 * the template parts and hides the menu row when there is no page. Escape closes the dialog, and
 * OK and Cancel close it with a dialog result.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Bravevia.Phoenix.UI.Interactions.Controls
{
    [TemplatePart(Name = "PART_UserContent", Type = typeof(ContentPresenter))]
    [TemplatePart(Name = "PART_FMenu", Type = typeof(FMenu))]
    [TemplatePart(Name = "PART_FMenuGrid", Type = typeof(Grid))]
    [TemplatePart(Name = "PART_Border", Type = typeof(Border))]
    public class FDialog : Window
    {
        /// <summary>
        /// Backing field for CloseDialogResult; it holds the enum's zero value until set.
        /// </summary>
        private CDialogResult closedialogresult;
        /// <summary>
        /// Gets or sets the user title
        /// </summary>
        /// <value>
        /// The user title.
        /// </value>
        public string UserTitle { get; set; }
        /// <summary>
        /// Gets or sets the page.
        /// </summary>
        /// <value>
        /// The page.
        /// </value>
        public XPage Page { get; set; }
        /// <summary>
        /// 代码窗体
        /// </summary>
        public IDialogContent CodeDialog { get; set; }
        /// <summary>
        /// 关闭窗口对话框执行后结果
        /// </summary>
        /// <value>
        /// The close dialog result.
        /// </value>
        public string CloseDialogResult { get { return closedialogresult.ToString(); }set
            {
                CDialogResult result;
                // The parse is case-sensitive and also accepts numeric strings; anything else,
                // including null, falls back to None.
                if (Enum.TryParse(value, out result))
                {
                    closedialogresult = result;
                    return;
                }
                closedialogresult = CDialogResult.None;
            }}
        /// <summary>
        /// 所有的参数,在ScriptHelper.NewDialog可刚开始被赋值
        /// </summary>
        public object Parameter { get; set; }
       

        static FDialog()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FDialog), new FrameworkPropertyMetadata(typeof(FDialog)));
        }
        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Escape is checked as both Key and SystemKey, so it closes the dialog whichever way
            // it arrives.
            if (e.Key == System.Windows.Input.Key.Escape || e.SystemKey == System.Windows.Input.Key.Escape)
            {
                Close();
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            // Docks the dialog to the bottom of the main window with the same width. For example,
            // top 100, h 800 and Height 50 give Top = 100 + 750 = 850.
            double left = Application.Current.MainWindow.Left;
            double top = Application.Current.MainWindow.Top;
            double h = Application.Current.MainWindow.ActualHeight;
            double w = Application.Current.MainWindow.ActualWidth;
            this.Icon = Application.Current.MainWindow.Icon;
            var dpi = System.Windows.PresentationSource.FromVisual(Application.Current.MainWindow).CompositionTarget.TransformToDevice;
            double dpiH = dpi.M22;
            Width = w;
            Height = 50;
            Left = left;
            Top = top + (h - Height);
            BorderThickness = new Thickness(3);
            base.OnInitialized(e);

            if (UserTitle != null)
            {
                this.Title = UserTitle;
            }

            double height = 0;
            if (Page != null || CodeDialog != null)
            {
                if (CodeDialog != null)
                {
                    // Height is the content height plus two border widths plus the caption, capped
                    // at the main window height h. For example, content 300, border 4 and caption
                    // 23 give 331. Top then moves up so the bottom edge still meets the main
                    // window's bottom.
                    height = CodeDialog.DialogContent.Height + SystemParameters.BorderWidth * 2 + SystemParameters.CaptionHeight;
                    if (height > h)
                    {
                        height = h;
                    }
                    Left = left;
                    Top = top + (h - height);
                }
                else
                {
                    // The page is built here so that its Content has a Height. fmenuDefaultHeight
                    // adds room for the function-key row, for example 300 + 60 + 8 + 23 = 391.
                    Page.Build();
                    height = ((Page.Content as FrameworkElement).Height + fmenuDefaultHeight
                    + SystemParameters.BorderWidth * 2 + SystemParameters.CaptionHeight);
                    if (height > h)
                    {
                        height = h;
                    }
                    Left = left;
                    Top = top + (h - height);
                }
            }
            else
            {
                // Without any content, the dialog keeps the 50-unit height set above and no Loaded
                // handler is added.
                return;
            }
            // The computed height replaces the initial 50 only once the window has loaded.
            Loaded += new RoutedEventHandler(delegate(object s, RoutedEventArgs ee)
            {
                Height = height;
            });

        }
        /// <summary>
        /// 功能栏的默认高度
        /// </summary>
        private double fmenuDefaultHeight = 60;

        private ContentPresenter contentPresenter;

        private Grid fgrid;

        private FMenu fmenu;

        private Border border;
        /// <summary>
        /// This method is invoked when the application has loaded its user interface from the assigned Template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (this.Template != null)
            {
                contentPresenter = this.Template.FindName("PART_UserContent", this) as ContentPresenter;
                Grid fMenuGrid = this.Template.FindName("PART_FMenuGrid", this) as Grid;
                fmenu = this.Template.FindName("PART_FMenu", this) as FMenu;
                if (fmenu != null)
                {
                    // IsSingleMenu makes the menu ignore global page-visibility events. Setting
                    // OwnerWindow to this dialog makes its FButtons listen to this dialog's keys
                    // rather than the main window's.
                    fmenu.IsSingleMenu = true;
                    fmenu.OwnerWindow = this;
                    fmenu.Height = fMenuGrid.Height;
                    if (Page != null)
                    {
                        contentPresenter.Content = Page;
                        // SetPage binds the buttons to the page's Menu; it does nothing unless the
                        // FMenu has already run its OnInitialized.
                        fmenu.SetPage(Page);
                    }
                }
                fgrid = this.Template.FindName("PART_FMenuGrid", this) as Grid;
                if (fgrid != null && Page == null)
                {
                    // Without a page, the function-key row is emptied and collapsed, leaving only
                    // the user content.
                    fgrid.Children.Clear();
                    fgrid.Height = 0;
                    fgrid.Visibility = Visibility.Collapsed;
                }
                border = this.Template.FindName("PART_Border", this) as Border;
                // CodeDialog content replaces the border's child; a CodeDialog with a null
                // DialogContent leaves the template's child in place.
                if (border != null && CodeDialog != null)
                {
                    if (CodeDialog.DialogContent != null)
                    {
                        border.Child = CodeDialog.DialogContent;
                    }
                }
            }
        }



        public void OK()
        {
            // WPF allows setting DialogResult only on a window shown with ShowDialog and throws
            // otherwise; OK sets true and Cancel sets false.
            DialogResult = true;
            Close();
        }

        public void Cancel()
        {
            DialogResult = false;
            Close();
        }

    }
}

/*
 * Registers a page titled "工具箱" (toolbox) with the page framework. The first time it loads, it
 * adds an image button for every page in PageManager.PageList whose Type is ToolPage. Clicking a
 * button brings forward the window already registered under that page's ID, or opens a new 800×600
 * BaseWindow that shows the page's content.
 */
using System;
using Bravevia.Phoenix.Framework;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Bravevia.Phoenix.Localization;

namespace Diagnosis
{
    /// <summary>
    /// DiagnosticTools.xaml 的交互逻辑
    /// </summary>
    public partial class DiagnosticTools : BasePage
    {
        /// <summary>
        /// Loaded can fire again when the page is re-attached. Without this flag, each repeat would
        /// add another set of buttons to ToolsWrap.
        /// </summary>
        bool isLoaded;

        public DiagnosticTools()
        {
            InitializeComponent();
            SetPageInfo();
            this.Loaded+=new RoutedEventHandler(DiagnosticTools_Loaded);
        }

        void DiagnosticTools_Loaded(object sender, RoutedEventArgs e)
        {
            if (isLoaded)
            {
                return;
            }
            SetToolPage();
            isLoaded = true;
        }

        public override void SetPageInfo()
        {
            ID = "Diagnosis.DiagnosticTools";
            InsertBefore = "";
            InsertAfter = "Diagnosis.DiagnosticConsole";

            // The icon path is built from the framework's image directory.
            var imagePath = UriManager.ImagePathDir + @"/ico_softmgr.png";
            Image = new BitmapImage(new Uri(imagePath, UriKind.RelativeOrAbsolute));
            Title = Localizer.LS("Diagnosis.DiagnosticToolsTitle","工具箱");
            PageContent = this;
        }

 

        private void SetToolPage()
        {
            // Buttons appear in PageList order, which MainPage sets from TopologicalSort.
            foreach (var page in PageManager.PageList)
            {
                if (page.Type == PageType.ToolPage)
                {
                    SetpageContent(page);
                }
            }

        }

        /// <summary>
        /// 给页面添加内容
        /// </summary>
        /// <param name="page"></param>
        private void SetpageContent(BasePage page)
        {
            if (page == null)
            {
                return;
            }
            // Refreshes the ID, Title, Image and PageContent that the button and the click handler
            // read.
            page.SetPageInfo();
            ImageButton image = new ImageButton();
            image.Margin = new Thickness(10);
            image.Width = 200;
            image.Height = 65;
            image.FontSize = 20;
            image.Content = page.Title;
            image.Foreground = Brushes.Black;
            image.FontWeight = FontWeights.Bold;
            image.Background = Brushes.Transparent;
            image.BorderThickness = new Thickness(0);
            // Falls back to Setting.png when the page supplies no image.
            image.Source = page.Image ?? new BitmapImage(new Uri(UriManager.ImagePathDir + @"/Setting.png", UriKind.RelativeOrAbsolute));
            image.Click += (object o, RoutedEventArgs e) =>
            {
                // WindowList is keyed by page ID. An existing entry is activated instead of
                // building a second window.
                if (PageManager.WindowList.ContainsKey(page.ID))
                {
                    PageManager.WindowList[page.ID].Activate();
                }
                else
                {
                    // The window hosts page.PageContent. DropZeroDiagnosis, for example, sets this
                    // to the page instance itself.
                    BaseWindow window = new BaseWindow(page.ID, page.PageContent, page.Title, null);
                    window.Height = 600;
                    window.Width = 800;
                    window.Show();
                }
            };
            ToolsWrap.Children.Add(image);
        }
    }
}

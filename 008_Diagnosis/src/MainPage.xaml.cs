/*
 * Main tab host. It merges the tab style dictionary into application resources. It then builds one
 * instance of every type whose direct base is BasePage, sorts them with TopologicalSort into
 * PageManager.PageList, and adds a styled tab for each MainPage-type page. That shared list is
 * also what DiagnosticTools reads.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;
using System.Windows.Media.Imaging;
using System.Windows.Media;

namespace Diagnosis
{
    /// <summary>
    /// MainPage.xaml 的交互逻辑
    /// </summary>
    public partial class MainPage : UserControl
    {
        #region MainPage
        public MainPage()
        {
            InitializeComponent();
            ResourceDictionary res = new ResourceDictionary();
            res.Source = new Uri(UriManager.TabItemStyle, UriKind.RelativeOrAbsolute);
            // Must come before SetMainPage, because SetPageContent looks up "TabItemStyle" in
            // application resources.
            Application.Current.Resources.MergedDictionaries.Add(res);

            GetPage();
            SetMainPage();
        }

        private void GetPage()
        {
            // Scans the assembly that defines BaseWindow. Only types whose direct base type is
            // named "BasePage" are taken, so deeper subclasses are skipped. Each match needs a
            // public parameterless constructor.
            var types = System.Reflection.Assembly.GetAssembly(typeof(BaseWindow)).GetTypes();
            List<BasePage> pageList = new List<BasePage>();
            foreach (var type in types)
            {
                var baseType = type.BaseType;
                if (baseType != null && baseType.Name == "BasePage")
                {
                    // Creating each page runs its constructor, including InitializeComponent and
                    // SetPageInfo.
                    var page = Activator.CreateInstance(type);
                    pageList.Add(page as BasePage);
                }
            }

            // The sorted list replaces PageManager.PageList, and both tab creation and the tool
            // buttons read from it.
            PageManager.PageList = TopologicalSort.Sort(pageList);
        }

        private void SetMainPage()
        {
            foreach (var page in PageManager.PageList)
            {
                if (page.Type == PageType.MainPage)
                {
                    SetPageContent(page);
                }
            }
        }

        /// <summary>
        /// 给页面添加内容
        /// </summary>
        /// <param name="page"></param>
        private void SetPageContent(BasePage page)
        {
            if (page == null)
            {
                return;
            }

            TabItem item = new TabItem();
            item.SetValue(TabItem.StyleProperty, Application.Current.Resources["TabItemStyle"]);
            item.Header = page.Title;
            item.Margin = new Thickness(20, 0, -25, -35);
            item.Width = 65;
            item.HorizontalAlignment = HorizontalAlignment.Left;
            // Falls back to Setting.png when a page has no image. The image is then stretched
            // uniformly as the tab background.
            var image = page.Image ?? new BitmapImage(new Uri(UriManager.ImagePathDir + @"/Setting.png", UriKind.RelativeOrAbsolute));
            item.Background = new ImageBrush(image) { Stretch = Stretch.Uniform };
            // The tab shows the page's own content element.
            item.Content = page.PageContent;
            this.PageControl.Items.Add(item);
        }
        #endregion
    }
}

/*
 * A ContentControl that loads a loose XAML file named by Path as its content during
 * initialization, running a sibling ".lua" script first. If loading fails, the reason is kept in
 * defaltText, and Build shows it as a TextBlock when the page is loaded while visible. Attached
 * properties (Page, PageMenu, Public, PageName) let any ContentControl host an XPage that is
 * created later. Setting Page schedules creation at ApplicationIdle, and a TabItem host is also
 * filled when its TabControl selects it. The private IsPageBuild flag makes each host build its
 * page only once. Focus restores the element that last lost keyboard focus inside the page.
 */
namespace Bravevia.Phoenix.UI.Interactions.Controls
{
  using System;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.IO;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;
  using System.Windows.Markup;

  using static Bravevia.Phoenix.UI.Interactions.Scripts;

  using Bravevia.Phoenix.Framework;
  using Bravevia.Phoenix.LogService;
  using Bravevia.Phoenix.UI.Interactions.Properties;

  public class XPage : ContentControl
  {
    #region DependencyProperty

    public static readonly DependencyProperty MenuProperty
      = DependencyProperty.Register("Menu", typeof(string), typeof(XPage), new UIPropertyMetadata(null));
    public static readonly DependencyProperty PathProperty
      = DependencyProperty.Register("Path", typeof(string), typeof(XPage), new UIPropertyMetadata(null));
    public static readonly DependencyProperty PageProperty
      = DependencyProperty.RegisterAttached("Page", typeof(string), typeof(XPage), new UIPropertyMetadata(null, OnPageChanged));
    public static readonly DependencyProperty PageMenuProperty
      = DependencyProperty.RegisterAttached("PageMenu", typeof(string), typeof(XPage), new UIPropertyMetadata(null));
    public static readonly DependencyProperty PublicProperty
      = DependencyProperty.RegisterAttached("Public", typeof(bool), typeof(XPage), new UIPropertyMetadata(false));
    public static readonly DependencyProperty PageNameProperty
      = DependencyProperty.RegisterAttached("PageName", typeof(string), typeof(XPage), new UIPropertyMetadata(null));

    /// <summary>
    /// This flag marks a host that already holds its XPage, so the deferred build and the
    /// tab-selection handler never both create one.
    /// </summary>
    private static readonly DependencyProperty IsPageBuildProperty
      = DependencyProperty.RegisterAttached("IsPageBuild", typeof(bool), typeof(XPage), new UIPropertyMetadata(false));

    #endregion

    #region Properties

    public UIElement FocusedElement { get; private set; }

    #endregion Properties

    #region Ctor

    /// <summary>
    /// This holds the reason the page could not be built, shown by Build when Content is still
    /// empty; it stays empty when no failure was recorded.
    /// </summary>
    private string defaltText = string.Empty;
    public XPage()
    {
      // No one has assigned Path yet when the constructor runs, so this trace shows its default.
      Trace.WriteLine(string.Format("[UI] XPage {0} Begin Create ...", Path));
      if (DesignerProperties.GetIsInDesignMode(this))
      {
        return;
      }

      Focusable = false;
      IsVisibleChanged += (s, ex) =>
      {
        UIFrames.RaisePageVisibled(s, ex);
      };

      // Only a visible page is built on load; a page inside an unselected tab waits until it is
      // loaded while visible.
      Loaded += (s, e) =>
                {
                  if (!IsVisible)
                  {
                    return;
                  }

                  Trace.WriteLine(string.Format("[UI] XPage {0} begin loaded...", Path));
                  IsTabStop = false;
                  Build();
                };
    }

    #endregion

    #region Implementation

    /// <summary>
    /// Returns the full file name, or null after recording the reason in defaltText. A relative
    /// Path is joined to UIFrames.UIDir, while a rooted one is used as given.
    /// </summary>
    private string GetPath()
    {
      if (string.IsNullOrEmpty(Path))
      {
        defaltText = Properties.Resources.PathEmpty;
        Log.Warning(string.Format("{0}({1}):{2}", Properties.Resources.PageBuildFailed, Name, defaltText));
        return null;
      }

      var fname = Path;

      if (!System.IO.Path.IsPathRooted(fname))
      {
        fname = System.IO.Path.Combine(UIFrames.UIDir, fname);
      }

      if (!File.Exists(fname))
      {
        defaltText = string.Format("{0}({1}).", Properties.Resources.FileNotExist, Path);
        Log.Warning(string.Format("{0}({1}):{2}", Properties.Resources.PageBuildFailed, Name, defaltText));
        return null;
      }

      return fname;
    }

    /// <summary>
    /// The page is only given its Path; loading happens later, when it is initialized.
    /// </summary>
    public static XPage GetXPage(string page)
    {
      if (string.IsNullOrWhiteSpace(page))
      {
        Log.Warning(Properties.Resources.PathEmpty);
        return null;
      }

      var ret = new XPage { Path = page };
      return ret;
    }

    /// <summary>
    /// For design mode.
    /// </summary>
    private void DesignerModeInitialized()
    {
      // This is the designer variant of CommonInitialized: it loads the XAML but runs no script
      // and does not register the page.
      var fname = GetPath();
      if (fname == null)
      {
        return;
      }

      FrameworkElement elem = null;
      var ctx = new ParserContext();
      using (var stream = new StreamReader(fname))
      {
        elem = XamlReader.Load(stream.BaseStream, ctx) as FrameworkElement;
      }

      if (elem != null)
      {
        Content = elem;
      }

      IsBuild = true;
    }

    private void CommonInitialized()
    {
      var fname = GetPath();
      if (fname == null)
      {
        return;
      }

      FrameworkElement elem = null;
      var ctx = new ParserContext();
      // For example, "Pages/Main.xaml" runs "Pages/Main.xaml.lua", and the script runs before the
      // XAML is parsed.
      var scriptfile = fname + ".lua";
      if (File.Exists(scriptfile))
      {
        Lua.DoFile(scriptfile);
      }

      // XamlReader reads the raw bytes from BaseStream; disposing the reader closes the stream
      // after the load.
      using (var stream = new StreamReader(fname))
      {
        elem = XamlReader.Load(stream.BaseStream, ctx) as FrameworkElement;
      }

      // If the root is not a FrameworkElement, the as-cast gives null and Content stays empty, yet
      // IsBuild is still set. In that case Build shows defaltText, which holds no reason.
      if (elem != null)
      {
        Content = elem;
        // A public page is registered globally under its Name; without a Name it is only logged.
        if (IsPublic)
        {
          if (!string.IsNullOrEmpty(Name))
          {
            UIFrames.AddXPage(Name, this);
          }
          else
          {
            LogService.Log.Warning(string.Format(Properties.Resources.xxPageNamePropertyIsNull, Path));
          }
        }
      }

      IsBuild = true;
    }

    /// <summary>
    /// Path must be set before the element is initialized, because loading happens here; the object
    /// initializers in this class set it before the page is placed as Content.
    /// </summary>
    protected override void OnInitialized(EventArgs e)
    {
      Trace.WriteLine(string.Format("[UI] XPage {0} begin Initialized...", Path));
      base.OnInitialized(e);
      try
      {
        if (UIFrames.IsInDesignerMode)
        {
          DesignerModeInitialized();
        }
        else
        {
          CommonInitialized();
        }
      }
      catch (Exception ex)
      {
        // A load failure is logged and stored in defaltText instead of being thrown, so the page
        // later shows the message in place of its content.
        var msg = ex.GetMessage();
        var stack = ex.GetStackTrace();
        msg = string.Format("{0}({1}).\n{2}", Properties.Resources.PageBuildFailed, Name, msg);
        defaltText = msg;
        Log.Error(msg , stack);
      }
      finally
      {
        Trace.WriteLine(string.Format("[UI] XPage {0} end Initialized", Path));
      }
    }

    /// <summary>
    /// DoBuild only moves focus into an already loaded page; the TextBlock fallback makes an empty
    /// page show why it failed.
    /// </summary>
    public void Build()
    {
      DoBuild();
      if(Content == null)
      {
        Content = new TextBlock() { Text = defaltText, Margin = new Thickness(10)};
      }
    }

    /// <summary>
    /// If nothing was loaded, this does nothing; a loaded page takes focus only when it is visible
    /// and enabled.
    /// </summary>
    private void DoBuild()
    {
      if (IsBuild)
      {
        if (!IsVisible || !IsEnabled)
        {
          return;
        }

        Focus();
        return;
      }
    }

    public void Close()
    {
      // The window that is the root visual of this page is closed. Nothing happens if the page is
      // not shown, or if its root is not a Window.
      var source = PresentationSource.FromVisual(this);
      if (source == null)
      {
        return;
      }
      var fe = source.RootVisual as Window;
      if (fe != null)
      {
        fe.Close();
      }
    }

    /// <summary>
    /// This method hides UIElement.Focus, so calls to Focus() inside this class use it. If focus is
    /// already inside the page it returns early; otherwise it restores the last focused element,
    /// going into nested XPages, or moves to the first element in tab order.
    /// </summary>
    public void Focus()
    {
      if (IsKeyboardFocusWithin)
      {
        return;
      }

      if (FocusedElement != null)
      {
        var page = FocusedElement as XPage;
        if (page != null)
        {
          page.Focus();
        }
        else
        {
          FocusedElement.Focus();
        }
      }
      else
      {
        base.Focus();
        MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
      }
    }

    protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
    {
      base.OnLostKeyboardFocus(e);

      // LostKeyboardFocus bubbles, so this runs whenever the page or anything inside it loses
      // focus. OldFocus is the element that just lost it; a value that is not a UIElement stores
      // null.
      FocusedElement = e.OldFocus as UIElement;
    }

    [Obsolete("已过时，请是使用IsShow")]
    public void Show()
    {
      if (!IsInitialized)
      {
        return;
      }

      // Every TabItem above the page in the logical tree is selected, so the page becomes visible
      // through nested tabs.
      DependencyObject obj = this;
      do
      {
        var tabItem = obj as TabItem;
        if (tabItem != null)
        {
          tabItem.IsSelected = true;
        }
        obj = LogicalTreeHelper.GetParent(obj);
      } while (obj != null);
    }

    public bool IsShow
    {
      get
      {
        return IsVisible;
      }
      set
      {
        // Assigning false has no effect; only true selects the enclosing tabs.
        if(!value)
        {
          return;
        }

        if (!IsInitialized)
        {
          return;
        }

        DependencyObject obj = this;
        do
        {
          var tabItem = obj as TabItem;
          if (tabItem != null)
          {
            tabItem.IsSelected = true;
          }
          obj = LogicalTreeHelper.GetParent(obj);
        } while (obj != null);
      }
    }

    public bool IsPublic { get; set; }

    dynamic fElements;
    public dynamic Elements
    {
      get
      {
        // The wrapper is created once, after content exists, and is kept afterwards. Before that,
        // Elements returns null.
        if (fElements == null && Content != null && Content is FrameworkElement)
        {
          fElements = new DynamicElement(this);
        }
        return fElements;
      }
    }

    public object FindName(string key)
    {
      // Names are looked up in the loaded content's name scope, not in the XPage's own.
      return(Content as FrameworkElement).FindName(key);
    }

    public bool IsBuild { get; set; }

    public string Menu
    {
      get { return (string)GetValue(MenuProperty); }
      set { SetValue(MenuProperty, value); }
    }

    public string Path
    {
      get { return (string)GetValue(PathProperty); }
      set { SetValue(PathProperty, value); }
    }

    public static string GetPage(DependencyObject obj)
    {
      return (string)obj.GetValue(PageProperty);
    }

    public static void SetPage(DependencyObject obj, string value)
    {
      obj.SetValue(PageProperty, value);
    }

    private static void OnPageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      // Page on anything other than a ContentControl is ignored.
      if (!(d is ContentControl))
      {
        return;
      }

      BeginBuild(d as ContentControl);

      if (!(d is TabItem))
      {
        return;
      }

      var tabItem = (d as TabItem).Parent as TabControl;
      // The handler is static, so removing it before adding it keeps one subscription per
      // TabControl however often Page changes.
      tabItem.SelectionChanged -= TabControl_SelectionChanged;
      tabItem.SelectionChanged += TabControl_SelectionChanged;
    }

    private static void BeginBuild(ContentControl item)
    {
      // The checks run when the dispatcher reaches idle, so the latest Page value is used. A host
      // that was already filled, for example by tab selection, is skipped, and a later change of
      // Page does not replace the page.
      item.Dispatcher.BeginInvoke(new Action(() =>
      {
        if (GetIsPageBuild(item))
        {
          return;
        }
        if (string.IsNullOrWhiteSpace(GetPage(item)))
        {
          return;
        }
        item.Content = new XPage
        {
          Path = GetPage(item),
          Menu = GetPageMenu(item),
          IsPublic = GetPublic(item),
          Name = GetPageName(item)
        };
        SetIsPageBuild(item, true);
      }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
    }

    private static void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      try
      {
        // Items are expected to be TabItems themselves; if the selected value is not a TabItem,
        // nothing is built.
        var item = (sender as TabControl).SelectedValue as TabItem;
        if (item == null)
        {
          return;
        }
        if (GetIsPageBuild(item))
        {
          return;
        }
        if (string.IsNullOrWhiteSpace(GetPage(item)))
        {
          return;
        }
        // Building here is immediate, so a tab that is selected before the idle-time build has run
        // gets its page at once.
        item.Content = new XPage
                        {
                          Path = GetPage(item),
                          Menu = GetPageMenu(item),
                          IsPublic = GetPublic(item),
                          Name = GetPageName(item)
                        };
        SetIsPageBuild(item, true);
      }
      catch (Exception ex)
      {
        LogService.Log.Warning("XPage 附加异常：" + ex.Message);
      }
    }

    public static string GetPageMenu(DependencyObject obj)
    {
      return (string)obj.GetValue(PageMenuProperty);
    }

    public static void SetPageMenu(DependencyObject obj, string value)
    {
      obj.SetValue(PageMenuProperty, value);
    }

    public static bool GetPublic(DependencyObject obj)
    {
      return (bool)obj.GetValue(PublicProperty);
    }

    public static void SetPublic(DependencyObject obj, bool value)
    {
      obj.SetValue(PublicProperty, value);
    }

    public static string GetPageName(DependencyObject obj)
    {
      return (string)obj.GetValue(PageNameProperty);
    }

    public static void SetPageName(DependencyObject obj, string value)
    {
      obj.SetValue(PageNameProperty, value);
    }

    private static bool GetIsPageBuild(DependencyObject obj)
    {
      return (bool)obj.GetValue(IsPageBuildProperty);
    }

    private static void SetIsPageBuild(DependencyObject obj, bool value)
    {
      obj.SetValue(IsPageBuildProperty, value);
    }

    #endregion
  }
}

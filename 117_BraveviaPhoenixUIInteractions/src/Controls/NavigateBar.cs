/*
 * A button that steps a menu left or right, either from the F9/F10 keys on a window or from clicks
 * on two images in its template. Setting FItem copies that item's CanLeft and CanRight into
 * dependency properties the template can bind to. Each move calls MoveToLeftItem or
 * MoveToRightItem on the current item and passes a non-null result to fMenu.SetMenu. Clicking the
 * button itself moves keyboard focus to the menu's current page.
 */
namespace Bravevia.Phoenix.UI.Interactions.Controls
{
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;

  using Bravevia.Phoenix.Framework;

  /// <summary>
  /// The template must supply both named parts as Image elements, because OnApplyTemplate looks
  /// them up by these names.
  /// </summary>
  [TemplatePart(Name = "PART_Left", Type = typeof (Image))]
  [TemplatePart(Name = "PART_Right", Type = typeof (Image))]
  public class NavigateBar : Button
  {
    #region DependencyProperty

    /// <summary>
    /// CanLeft and CanRight default to false, and the FItem setter sets them only when an item is
    /// assigned.
    /// </summary>
    public static readonly DependencyProperty CanLeftProperty =
      DependencyProperty.Register("CanLeft", typeof (bool), typeof (NavigateBar),
                                  new UIPropertyMetadata(false));

    public static readonly DependencyProperty CanRightProperty =
      DependencyProperty.Register("CanRight", typeof (bool), typeof (NavigateBar),
                                  new UIPropertyMetadata(false));

    #endregion //DependencyProperty

    private Image m_PresentationLeft;
    private Image m_PresentationRight;

    /// <summary>
    /// This is the item whose neighbours the key and image handlers move to; it is reached through
    /// the FItem property.
    /// </summary>
    private FItem fItem;
    private FMenu fMenu;

    /// <summary>
    /// The bar is not focusable, so a click or key press leaves keyboard focus where it was.
    /// </summary>
    public NavigateBar(FMenu menu)
    {
      fMenu = menu;
      Focusable = false;
      // The key handler goes on the menu's owner window if there is one, otherwise on
      // UIFrames.MainWindow, or nowhere if both are null.
      Loaded += (ss, ee) =>
                {
                  IsTabStop = false;
                  var window = fMenu.OwnerWindow;
                  if (window != null)
                  {
                    window.PreviewKeyUp += MainWindow_PreviewKeyUp;
                  }
                  else if (UIFrames.MainWindow != null)
                  {
                    UIFrames.MainWindow.PreviewKeyUp += MainWindow_PreviewKeyUp;
                  }
                };
      // Unloaded repeats the same window lookup as Loaded, so the handler is removed from the
      // window it was added to, as long as OwnerWindow has not changed in between.
      Unloaded += (s, e) =>
                  {
                    var window = fMenu.OwnerWindow;
                    if (window != null)
                    {
                      window.PreviewKeyUp -= MainWindow_PreviewKeyUp;
                    }
                    else if (UIFrames.MainWindow != null)
                    {
                      UIFrames.MainWindow.PreviewKeyUp -= MainWindow_PreviewKeyUp;
                    }
                  };
    }

    private void MainWindow_PreviewKeyUp(object sender, KeyEventArgs e)
    {
      // Keys are matched by the name of their Key value; "F9" moves left.
      if (e.Key.ToString().Equals("F9", System.StringComparison.CurrentCultureIgnoreCase))
      {
        if (FItem != null)
        {
          FItem f_Item = FItem.MoveToLeftItem();
          if (f_Item != null)
            fMenu.SetMenu(f_Item);
        }
        // The key is marked handled even when there is no item or no neighbour, so F9 never
        // reaches later handlers.
        e.Handled = true;
      }
      else if (e.Key.ToString().Equals("F10", System.StringComparison.CurrentCultureIgnoreCase)
        || ((e.Key == Key.System) && e.SystemKey.ToString().Equals("F10",
                                                              System.StringComparison.CurrentCultureIgnoreCase)))
      {
        if (FItem != null)
        {
          FItem f_Item = FItem.MoveToRightItem();
          if (f_Item != null)
            fMenu.SetMenu(f_Item);
        }
        e.Handled = true;
      }
    }

    /// <summary>
    /// After the normal click handling, focus returns to the menu's current page, if there is one.
    /// </summary>
    protected override void OnClick()
    {
      base.OnClick();
      if (fMenu != null && fMenu.CurrentPage != null)
      {
        fMenu.CurrentPage.Focus();
      }
    }

    public FItem FItem
    {
      get { return fItem; }
      // The flags are a snapshot taken at assignment and change only when FItem is set again; null
      // clears both flags.
      set
      {
        if (value == null)
        {
          CanLeft = false;
          CanRight = false;
          fItem = null;
        }
        else
        {
          fItem = value;
          CanLeft = fItem.CanLeft;
          CanRight = fItem.CanRight;
        }
      }
    }

    public bool CanLeft
    {
      get { return (bool) GetValue(CanLeftProperty); }
      set { SetValue(CanLeftProperty, value); }
    }

    public bool CanRight
    {
      get { return (bool) GetValue(CanRightProperty); }
      set { SetValue(CanRightProperty, value); }
    }

    #region Overrides of ContentControl

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      m_PresentationLeft = GetTemplateChild("PART_Left") as Image;
      // Both lookups go through ThrowIfNull before any handler is attached, since the handlers
      // below use the images directly.
      m_PresentationLeft.ThrowIfNull();
      m_PresentationRight = GetTemplateChild("PART_Right") as Image;
      m_PresentationRight.ThrowIfNull();
      // Preview mouse-down on each image does the same work as F9 or F10, without marking the
      // event handled.
      m_PresentationLeft.PreviewMouseLeftButtonDown += (s, e) =>
                                                       {
                                                         if (FItem != null)
                                                         {
                                                           FItem f_Item = FItem.MoveToLeftItem();
                                                           if (f_Item != null)
                                                             fMenu.SetMenu(f_Item);
                                                         }
                                                       };
      m_PresentationRight.PreviewMouseLeftButtonDown += (s, e) =>
                                                        {
                                                          if (FItem != null)
                                                          {
                                                            FItem f_Item = FItem.MoveToRightItem();
                                                            if (f_Item != null)
                                                              fMenu.SetMenu(f_Item);
                                                          }
                                                        };
    }

    #endregion
  }
}

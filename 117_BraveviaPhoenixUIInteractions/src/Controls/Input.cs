/*
 * Gives Lua scripts a set of UI calls: message boxes, page dialogs, non-modal windows, file and
 * folder pickers, closing the top dialog, and a lock window. Each Lua_ method turns its arguments
 * into WPF or WinForms dialog settings, shows the dialog, and returns a plain string or value that
 * Lua can read. SetLuaInput must run on a Lua state before scripts can reach any of this; it fills
 * a global "Input" table. Most page dialogs get their owner from GetOwnerWindow, and the "Single"
 * variants first ask HasModal whether another modal dialog is already open.
 */
namespace Bravevia.Phoenix.UI.Interactions.Controls
{
    using LuaNet;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media;
    using Bravevia.Phoenix.LogService;

    /// <summary>
    /// Stateless static class; the only shared values are the two constants below, and the
    /// application's open-window list, which is read on every call.
    /// </summary>
    public static class Input
    {
        /// <summary>
        /// Default starting folder for the open and save dialogs. The open dialog uses it only when
        /// the folder exists; the save dialog uses it unconditionally whenever the caller passes no
        /// directory.
        /// </summary>
        private const string InitDir = @"D:\NcFiles";
        /// <summary>
        /// Base file name for save suggestions; a ".nc" extension and, when needed, a counter are
        /// appended to it.
        /// </summary>
        private const string DefaultName = "Untitle";

        /// <summary>
        /// Lua can pass the icon by name, matched after trimming and ignoring case, so " warning "
        /// gives MessageBoxImage.Warning. A null, empty or unmatched name gives no icon. The result
        /// is returned as the enum's name, such as "OK".
        /// </summary>
        public static string Lua_ShowOK(string messageBoxText, string caption, string okButtonText, string iconString)
        {
            MessageBoxImage icon = MessageBoxImage.None;
            if (!string.IsNullOrEmpty(iconString) && !Enum.TryParse<MessageBoxImage>(iconString.Trim(), true, out icon))
            {
                icon = MessageBoxImage.None;
            }
            MessageBoxResult result = CustomMessageBox.ShowOK(messageBoxText, caption, okButtonText, icon);
            // An OK-only box has one real answer, so a dismissal that reports None or Cancel, such
            // as closing the box, is also reported to the script as "OK".
            if ((result == MessageBoxResult.None) || (result == MessageBoxResult.Cancel))
            {
                result = MessageBoxResult.OK;
            }
            return result.ToString();
        }

        /// <summary>
        /// Uses the same icon parsing as Lua_ShowOK. The returned string is either the button
        /// pressed or, on dismissal, "Cancel".
        /// </summary>
        public static string Lua_ShowOKCancel(string messageBoxText, string caption, string okButtonText, string cancelButtonText, string iconString)
        {
            MessageBoxImage icon = MessageBoxImage.None;
            if (!string.IsNullOrEmpty(iconString) && !Enum.TryParse<MessageBoxImage>(iconString.Trim(), true, out icon))
            {
                icon = MessageBoxImage.None;
            }
            MessageBoxResult result = CustomMessageBox.ShowOKCancel(messageBoxText, caption, okButtonText, cancelButtonText, icon);
            // A box closed without any button press reports None, which is mapped to "Cancel" so
            // the script only has to check two values.
            if (result == MessageBoxResult.None)
            {
                result = MessageBoxResult.Cancel;
            }
            return result.ToString();
        }

        /// <summary>
        /// Uses the same icon parsing as Lua_ShowOK. A Yes/No box has no cancel choice, so None or
        /// Cancel from a dismissal becomes "No".
        /// </summary>
        public static string Lua_ShowYesNo(string messageBoxText, string caption, string yesButtonText, string noButtonText, string iconString)
        {
            MessageBoxImage icon = MessageBoxImage.None;
            if (!string.IsNullOrEmpty(iconString) && !Enum.TryParse<MessageBoxImage>(iconString.Trim(), true, out icon))
            {
                icon = MessageBoxImage.None;
            }
            MessageBoxResult result = CustomMessageBox.ShowYesNo(messageBoxText, caption, yesButtonText, noButtonText, icon);
            if ((result == MessageBoxResult.None) || (result == MessageBoxResult.Cancel))
            {
                result = MessageBoxResult.No;
            }
            return result.ToString();
        }

        /// <summary>
        /// Uses the same icon parsing as Lua_ShowOK. Only None is remapped, to "Cancel"; real Yes,
        /// No and Cancel presses pass through unchanged.
        /// </summary>
        public static string Lua_ShowYesNoCancel(string messageBoxText, string caption, string yesButtonText, string noButtonText, string cancelButtonText, string iconString)
        {
            MessageBoxImage icon = MessageBoxImage.None;
            if (!string.IsNullOrEmpty(iconString) && !Enum.TryParse<MessageBoxImage>(iconString.Trim(), true, out icon))
            {
                icon = MessageBoxImage.None;
            }
            MessageBoxResult result = CustomMessageBox.ShowYesNoCancel(messageBoxText, caption, yesButtonText, noButtonText, cancelButtonText, icon);
            if (result == MessageBoxResult.None)
            {
                result = MessageBoxResult.Cancel;
            }
            return result.ToString();
        }

        /// <summary>
        /// Shows a modal page dialog and blocks until it closes. The page may be an XPage object or
        /// any value whose string form is a page path; null or a blank string returns "None"
        /// without opening anything.
        /// </summary>
        public static string Lua_ShowDialog(string title, object page, object para)
        {
            if ((page == null) || string.IsNullOrWhiteSpace(page.ToString()))
            {
                return CDialogResult.None.ToString();
            }
            Log.Inner(string.Format("Lua Show Dialog: {0}", page), null);
            // The owner is looked up before the dialog exists, so the new dialog never becomes its
            // own owner and is centred over whichever window is modal at that point.
            Window ownerWindow = GetOwnerWindow();
            CommonDialog dialog = new CommonDialog {
                UserTitle = title
            };
            if (page is XPage)
            {
                // An XPage passed in is used as it is, keeping any settings Lua already made on
                // it; any other value is wrapped in a new XPage that holds only the path.
                dialog.Page = page as XPage;
            }
            else
            {
                dialog.Page = new XPage { Path = page.ToString() };
            }
            dialog.Owner = ownerWindow;
            dialog.ShowInTaskbar = false;
            dialog.ResizeMode = ResizeMode.NoResize;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.Parameter = para;
            dialog.ShowDialog();
            // The string comes from the dialog itself after ShowDialog returns, so it is whatever
            // the page set as its closing result.
            return dialog.CloseDialogResult;
        }

        /// <summary>
        /// Non-modal version of Lua_ShowDialog: it returns at once and gives Lua nothing back. The
        /// page must be a path string, and an empty or null path does nothing.
        /// </summary>
        public static void Lua_ShowWindow(string title, string page, object para)
        {
            if (!string.IsNullOrEmpty(page))
            {
                Log.Inner("Lua Show Window: " + Path.GetFileName(page), null);
                Window ownerWindow = GetOwnerWindow();
                CommonDialog dialog = new CommonDialog {
                    UserTitle = title
                };
                dialog.Page = new XPage { Path = page };
                dialog.Owner = ownerWindow;
                dialog.ShowInTaskbar = false;
                dialog.ResizeMode = ResizeMode.NoResize;
                dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                dialog.Parameter = para;
                // The Closing handler gives focus back to the owner and detaches the window from
                // it when the window goes away.
                dialog.Closing += new CancelEventHandler(Input.Cdh_Closing);
                dialog.Show();
            }
        }

        /// <summary>
        /// Runs once per window: it removes itself first, then activates the owner before clearing
        /// Owner, because the reference is needed to reach that window.
        /// </summary>
        private static void Cdh_Closing(object sender, CancelEventArgs e)
        {
            (sender as Window).Closing -= new CancelEventHandler(Input.Cdh_Closing);
            Window window = sender as Window;
            window.Owner.Activate();
            window.Owner = null;
        }

        /// <summary>
        /// Walks the open windows from the newest to the oldest. It reads
        /// ComponentDispatcher.IsThreadModal on each window's own dispatcher thread and returns the
        /// first window whose thread reports a modal state. If none does, including when no windows
        /// are open, it returns the application's main window.
        /// </summary>
        private static Window GetOwnerWindow()
        {
            WindowCollection windows = Application.Current.Windows;
            Window window = null;
            bool isModal = false;
            for (int i = windows.Count - 1; i >= 0; i--)
            {
                window = windows[i];
                // Invoke blocks until the lambda has run, so isModal is set before the check below
                // reads it.
                window.Dispatcher.Invoke(() =>
                {
                    isModal = ComponentDispatcher.IsThreadModal;
                });
                if (isModal)
                {
                    break;
                }
            }
            if (!isModal)
            {
                return Application.Current.MainWindow;
            }
            return window;
        }

        /// <summary>
        /// Reports whether any window other than the main window sits on a thread that is in a
        /// modal state. The whole scan runs through the application dispatcher, so it can be called
        /// from any thread, and each window's state is read on that window's own dispatcher.
        /// </summary>
        public static bool HasModal()
        {
            bool hasModal = false;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                foreach (object openWindow in Application.Current.Windows)
                {
                    Window window = openWindow as Window;
                    // The main window is skipped, so an application with only its main window open
                    // always reports false.
                    if (openWindow != Application.Current.MainWindow)
                    {
                        window.Dispatcher.Invoke(() =>
                        {
                            hasModal = ComponentDispatcher.IsThreadModal;
                        });
                        if (hasModal)
                        {
                            // This break leaves the foreach inside the lambda; the captured
                            // hasModal keeps the true value for the return below.
                            break;
                        }
                    }
                }
            }));
            return hasModal;
        }

        /// <summary>
        /// Like Lua_ShowDialog, but it refuses to open while HasModal reports a modal dialog,
        /// logging a warning and returning "None". Unlike the other dialogs, this one shows in the
        /// taskbar.
        /// </summary>
        public static string Lua_ShowSingleDialog(string title, object page, object para)
        {
            if (HasModal())
            {
                Log.Warning(global::Bravevia.Phoenix.UI.Interactions.Properties.Resources.HaveDialogNotOprete, null);
                return CDialogResult.None.ToString();
            }
            if ((page == null) || string.IsNullOrWhiteSpace(page.ToString()))
            {
                return CDialogResult.None.ToString();
            }
            Log.Inner(string.Format("Lua Show Single Dialog: {0}", page), null);
            Window ownerWindow = GetOwnerWindow();
            CommonDialog dialog = new CommonDialog {
                UserTitle = title,
                ShowInTaskbar = true,
                Owner = ownerWindow
            };
            if (page is XPage)
            {
                dialog.Page = page as XPage;
            }
            else
            {
                dialog.Page = new XPage { Path = page.ToString() };
            }
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.Parameter = para;
            dialog.ResizeMode = ResizeMode.NoResize;
            dialog.ShowDialog();
            return dialog.CloseDialogResult;
        }

        /// <summary>
        /// Modal dialog of the FDialog kind. It takes a page path plus a menu value, both stored on
        /// a new XPage. An empty path returns "None", and the call blocks until the dialog closes,
        /// then returns its closing result.
        /// </summary>
        public static string Lua_ShowFDialog(string title, string page, string menu, object para)
        {
            if (string.IsNullOrEmpty(page))
            {
                return CDialogResult.None.ToString();
            }
            Log.Inner("Lua Show FDialog: " + Path.GetFileName(page), null);
            Window ownerWindow = GetOwnerWindow();
            FDialog dialog = new FDialog {
                ShowInTaskbar = false,
                UserTitle = title,
                ResizeMode = ResizeMode.NoResize
            };
            dialog.Page = new XPage { Path = page, Menu = menu };
            dialog.Owner = ownerWindow;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.Parameter = para;
            dialog.ShowDialog();
            return dialog.CloseDialogResult;
        }

        /// <summary>
        /// FDialog version of Lua_ShowSingleDialog: it declines with a warning and "None" while
        /// another modal dialog is open, and otherwise behaves like Lua_ShowFDialog.
        /// </summary>
        public static string Lua_ShowSingleFDialog(string title, string page, string menu, object para)
        {
            if (HasModal())
            {
                Log.Warning(global::Bravevia.Phoenix.UI.Interactions.Properties.Resources.HaveDialogNotOprete, null);
                return CDialogResult.None.ToString();
            }
            if (string.IsNullOrEmpty(page))
            {
                return CDialogResult.None.ToString();
            }
            Log.Inner("Lua Show Single FDialog: " + Path.GetFileName(page), null);
            Window ownerWindow = GetOwnerWindow();
            FDialog dialog = new FDialog {
                ShowInTaskbar = false,
                UserTitle = title,
                Owner = ownerWindow
            };
            dialog.Page = new XPage { Path = page, Menu = menu };
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.Parameter = para;
            dialog.ResizeMode = ResizeMode.NoResize;
            dialog.ShowDialog();
            return dialog.CloseDialogResult;
        }

        /// <summary>
        /// Lets a script go from any element inside a page up to the CommonDialog hosting it. It
        /// returns null when the element is null, is not connected to a presentation source, or is
        /// hosted by a window of another type.
        /// </summary>
        public static CommonDialog Lua_GetDialog(Visual fd)
        {
            if (fd == null)
            {
                return null;
            }
            PresentationSource source = PresentationSource.FromVisual(fd);
            if (source == null)
            {
                return null;
            }
            Visual rootVisual = source.RootVisual;
            if ((rootVisual != null) && (rootVisual is CommonDialog))
            {
                return (rootVisual as CommonDialog);
            }
            return null;
        }

        /// <summary>
        /// Same lookup as Lua_GetDialog, but it returns the hosting window only when that window is
        /// an FDialog.
        /// </summary>
        public static FDialog Lua_GetFDialog(Visual fd)
        {
            if (fd == null)
            {
                return null;
            }
            PresentationSource source = PresentationSource.FromVisual(fd);
            if (source == null)
            {
                return null;
            }
            Visual rootVisual = source.RootVisual;
            if ((rootVisual != null) && (rootVisual is FDialog))
            {
                return (rootVisual as FDialog);
            }
            return null;
        }

        /// <summary>
        /// Shows code-built dialog content instead of a page. The content and the FDialog are
        /// linked both ways (content to host, host to content), and the parameters are stored
        /// before showing. No owner is set, and the startup location is Manual, so position is left
        /// to the window or the content. A null content returns false without showing anything.
        /// </summary>
        public static bool? ShowDialog(string title, IDialogContent dialog, object[] para)
        {
            if (dialog == null)
            {
                return false;
            }
            Log.Inner("Lua Show Dialog(" + title + ")", null);
            FDialog win = new FDialog();
            dialog.Parameters = para;
            dialog.DialogHost = win;
            win.UserTitle = title;
            win.CodeDialog = dialog;
            win.WindowStartupLocation = WindowStartupLocation.Manual;
            return win.ShowDialog();
        }

        /// <summary>
        /// Uses the WinForms folder picker; returns the chosen path only on OK and null for any
        /// other result.
        /// </summary>
        public static string Lua_FolderBrowserDialog()
        {
            Log.Inner("Lua Show Dialog: FolderBrowserDialog", null);
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return dialog.SelectedPath;
            }
            return null;
        }

        /// <summary>
        /// The filter string uses the standard "Label|*.ext" pattern. The catch turns any failure,
        /// including a badly formed filter, into a logged warning and a null return.
        /// </summary>
        public static string Lua_OpenFileDialog(string iniDir = null, string filter = null)
        {
            try
            {
                Log.Inner("Lua Show Dialog: OpenFileDialog", null);
                Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
                if (!string.IsNullOrWhiteSpace(filter))
                {
                    dialog.Filter = filter;
                }
                // With no directory given, the default folder is used only if it exists. A
                // directory starting with a backslash is ignored; any other value is made absolute
                // against the current directory and used only if it exists.
                if (string.IsNullOrWhiteSpace(iniDir))
                {
                    if (Directory.Exists(InitDir))
                    {
                        dialog.InitialDirectory = InitDir;
                    }
                }
                else if (!iniDir.StartsWith(@"\"))
                {
                    iniDir = Path.GetFullPath(iniDir);
                    if (Directory.Exists(iniDir))
                    {
                        dialog.InitialDirectory = iniDir;
                    }
                }
                bool? dialogResult = dialog.ShowDialog();
                // Returns null unless the user confirmed with a file, so both cancel and a missing
                // result come back to Lua as nil.
                if (!(dialogResult.GetValueOrDefault() == true) || !dialogResult.HasValue)
                {
                    return null;
                }
                return dialog.FileName;
            }
            catch
            {
                Log.Warning(global::Bravevia.Phoenix.UI.Interactions.Properties.Resources.FilterTypeError, null);
                return null;
            }
        }

        /// <summary>
        /// Suggests a file name and returns the path the user confirms, or null on cancel or on any
        /// exception. A blank filter falls back to an all-files filter built from a resource label.
        /// </summary>
        public static string Lua_SaveFileDialog(string iniDir = null, string getFileName = null, string filter = null)
        {
            try
            {
                Log.Inner("Lua Show Dialog: SaveFileDialog", null);
                Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
                if (!string.IsNullOrWhiteSpace(filter))
                {
                    dialog.Filter = filter;
                }
                else
                {
                    dialog.Filter = $"{(global::Bravevia.Phoenix.UI.Interactions.Properties.Resources.AllFile)}(*.*)|*.*";
                }
                string path = InitDir;
                if (!string.IsNullOrWhiteSpace(iniDir))
                {
                    path = iniDir;
                }
                // Forward slashes are turned into backslashes, so "C:/jobs/out" becomes
                // "C:\jobs\out" before it is used as the start folder and in Path.Combine.
                if (path.Contains("/"))
                {
                    path = path.Replace("/", @"\");
                }
                dialog.InitialDirectory = path;
                string fileName = Path.Combine(path, DefaultName + ".nc");
                // A caller-supplied name is used unchanged and is not checked for existence.
                // Otherwise the counter climbs until a free name is found: if Untitle.nc and
                // Untitle1.nc already exist in the folder, Untitle2.nc is suggested.
                if (!string.IsNullOrWhiteSpace(getFileName))
                {
                    fileName = getFileName;
                }
                else
                {
                    int suffix = 0;
                    while (File.Exists(fileName))
                    {
                        suffix++;
                        fileName = Path.Combine(path, DefaultName + suffix + ".nc");
                    }
                }
                dialog.FileName = fileName;
                bool? dialogResult = dialog.ShowDialog();
                if (!(dialogResult.GetValueOrDefault() == true) || !dialogResult.HasValue)
                {
                    return null;
                }
                return dialog.FileName;
            }
            catch
            {
                Log.Warning(global::Bravevia.Phoenix.UI.Interactions.Properties.Resources.FileDialogError, null);
                return null;
            }
        }

        /// <summary>
        /// Closes one secondary window. An active window other than the two main windows is closed
        /// at once. If none is active, the last such window in the application's list is closed.
        /// With no secondary windows, nothing happens.
        /// </summary>
        public static void Lua_CloseDialog()
        {
            Application current = Application.Current;
            WindowCollection windows = current.Windows;
            List<Window> otherWindows = new List<Window>();
            for (int i = 0; i < windows.Count; i++)
            {
                Window window = windows[i];
                // Both the application's main window and the UIFrames main window are excluded, so
                // this call never closes either one.
                if ((window != current.MainWindow) && (window != UIFrames.MainWindow))
                {
                    if (window.IsActive)
                    {
                        window.Close();
                        return;
                    }
                    otherWindows.Add(window);
                }
            }
            if (otherWindows.Count != 0)
            {
                if (otherWindows.Count == 1)
                {
                    otherWindows[0].Close();
                }
                else
                {
                    otherWindows[otherWindows.Count - 1].Close();
                }
            }
        }

        /// <summary>
        /// Shows a modal LockWindow that covers the main window. At least one of key or interval
        /// must be given; if both are null, only a warning is logged. Any exception is logged as a
        /// warning rather than passed back to Lua.
        /// </summary>
        public static void Lua_ShowLockWindow(string key, int? interval, string text = null)
        {
            try
            {
                if ((key == null) && !interval.HasValue)
                {
                    Log.Warning(global::Bravevia.Phoenix.UI.Interactions.Properties.Resources.IntervalAndKeyIsNull, null);
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(text))
                    {
                        // With no text supplied, the message is built from a resource format and
                        // names the key, or "Alt+F4" when the key is blank.
                        text = string.Format(global::Bravevia.Phoenix.UI.Interactions.Properties.Resources.PleaseCloseKey, string.IsNullOrWhiteSpace(key) ? "Alt+F4" : key);
                    }
                    // Only one lock window may exist at a time; if one is already open, the call
                    // returns without showing a second.
                    foreach (object openWindow in Application.Current.Windows)
                    {
                        if (openWindow is LockWindow)
                        {
                            return;
                        }
                    }
                    if (Application.Current.MainWindow != null)
                    {
                        // The window is created through the main window's dispatcher at Send
                        // priority. BeginInvoke only queues the work, so this method returns
                        // without waiting for the lock window to close.
                        Application.Current.MainWindow.Dispatcher.BeginInvoke(new Action(delegate
                        {
                            // The window takes the main window's current position and actual size,
                            // so it lies exactly over it; the values are read when the queued work
                            // runs.
                            new LockWindow { 
                                Interval = interval,
                                Key = key,
                                Owner = Application.Current.MainWindow,
                                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                                Width = Application.Current.MainWindow.ActualWidth,
                                Height = Application.Current.MainWindow.ActualHeight,
                                Top = Application.Current.MainWindow.Top,
                                Left = Application.Current.MainWindow.Left,
                                Content = text
                            }.ShowDialog();
                        }), System.Windows.Threading.DispatcherPriority.Send, new object[0]);
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Warning("ShowLockWindow:" + exception.Message, null);
            }
        }

        /// <summary>
        /// Must be called once per Lua state before scripts use Input.*. A null state is ignored.
        /// Each Lua name is bound by reflection to a static method found by its string name, so
        /// renaming one of these methods requires changing its string here as well.
        /// </summary>
        public static void SetLuaInput(LuaNet.NLua lua)
        {
            if (lua != null)
            {
                // The table is created only when absent, so a table already filled with other
                // Input entries keeps them, and calling this twice rebinds the same names.
                if (lua["Input"] == null)
                {
                    lua.NewTable("Input");
                }
                lua.RegisterFunction("Input.ShowDialog", null, typeof(Input).GetMethod("Lua_ShowDialog", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                lua.RegisterFunction("Input.ShowWindow", null, typeof(Input).GetMethod("Lua_ShowWindow", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                lua.RegisterFunction("Input.ShowFDialog", null, typeof(Input).GetMethod("Lua_ShowFDialog", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                lua.RegisterFunction("Input.ShowSingleDialog", null, typeof(Input).GetMethod("Lua_ShowSingleDialog", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                lua.RegisterFunction("Input.ShowSingleFDialog", null, typeof(Input).GetMethod("Lua_ShowSingleFDialog", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                lua.RegisterFunction("Input.GetDialog", null, typeof(Input).GetMethod("Lua_GetDialog", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                lua.RegisterFunction("Input.GetFDialog", null, typeof(Input).GetMethod("Lua_GetFDialog", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                lua.RegisterFunction("Input.FolderBrowserDialog", null, typeof(Input).GetMethod("Lua_FolderBrowserDialog", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                lua.RegisterFunction("Input.OpenFileDialog", null, typeof(Input).GetMethod("Lua_OpenFileDialog", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                lua.RegisterFunction("Input.SaveFileDialog", null, typeof(Input).GetMethod("Lua_SaveFileDialog", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                lua.RegisterFunction("Input.CloseDialog", null, typeof(Input).GetMethod("Lua_CloseDialog", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                lua.RegisterFunction("Input.ShowOK", null, typeof(Input).GetMethod("Lua_ShowOK", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                lua.RegisterFunction("Input.ShowOKCancel", null, typeof(Input).GetMethod("Lua_ShowOKCancel", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                lua.RegisterFunction("Input.ShowYesNo", null, typeof(Input).GetMethod("Lua_ShowYesNo", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                lua.RegisterFunction("Input.ShowYesNoCancel", null, typeof(Input).GetMethod("Lua_ShowYesNoCancel", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                lua.RegisterFunction("Input.ShowLockWindow", null, typeof(Input).GetMethod("Lua_ShowLockWindow", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                // This entry is the only one bound to a method of XPage rather than of this class.
                lua.RegisterFunction("Input.GetXPage", null, typeof(XPage).GetMethod("GetXPage", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
            }
        }
    }
}

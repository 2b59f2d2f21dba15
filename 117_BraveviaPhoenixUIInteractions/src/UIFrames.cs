/*
 * Sets up a WPF application's user interface from runtime settings. On first use, the static
 * constructor reads the main-window and style file paths, merges two compiled theme dictionaries
 * into the application resources, and stores a Script_Function under "Lua" in a shared
 * ExpandoObject that it registers with G as "UI". It does none of this in designer mode. Build
 * then merges the optional style file and parses the main XAML into
 * Application.Current.MainWindow, or shows a DefaultWindow with the error. Run must follow Build,
 * because it throws when no main window exists. Pages added through AddXPage live in the same
 * ExpandoObject until the main window closes.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Dynamic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Markup;

namespace Bravevia.Phoenix.UI.Interactions
{
    public static class UIFrames
    {
        /// <summary>
        /// Settings key whose value is the main XAML path; relative values are resolved against
        /// UIDir by ParsePath.
        /// </summary>
        private const string UI_MAIN_FILE_PATH = "UIMainFilePath";

        private const string STYLE_FILE_PATH = "StyleFilePath";

        /// <summary>
        /// A fixed file name that is joined to the application base directory, not to UIDir.
        /// </summary>
        private const string SCRIPT_FILE_PATH = "UI.lua";

        private static string uiDir = null;

        public static string UIDir
        {
            get
            {
                // The value is cached after the first non-null read; a null setting is read again
                // on each access.
                if (uiDir == null)
                {
                    uiDir = Runtime.Instance.Setting.UIDir;
                }

                return uiDir;
            }
            set
            {
                // Blank values are ignored, so the directory can never be cleared. Touching this
                // setter runs the static constructor first, so MainPath and StylesPath are already
                // resolved and are not changed by a new value.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    uiDir = value;
                }
            }
        }
        
        public static string StylesPath { get; private set; }

        public static string MainPath { get; private set; }

        public static string ScriptsPath { get; private set; }

        /// <summary>
        /// Viewed through IDictionary&lt;string, object&gt;, it holds the "Lua" entry and pages
        /// keyed by name.
        /// </summary>
        private static ExpandoObject UI = new ExpandoObject();

        /// <summary>
        /// A setting that is absent leaves its path property null, which BuildStyle and BuildWindow
        /// treat as nothing to load. Any exception, including one rethrown by ParsePath, is logged
        /// and swallowed, so paths set before the failure remain set.
        /// </summary>
        private static void LoadUISetting()
        {
            try
            {
                object uidlfilePath = Runtime.Instance.Setting[UI_MAIN_FILE_PATH];
                object styleFilePath = Runtime.Instance.Setting[STYLE_FILE_PATH];

                ScriptsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SCRIPT_FILE_PATH);

                if (uidlfilePath != null)
                {
                    MainPath = ParsePath(uidlfilePath.ToString());
                }

                if (styleFilePath != null)
                {
                    StylesPath = ParsePath(styleFilePath.ToString());
                }
            }
            catch (Exception e)
            {
                Log.Error(Resources.LoadUIConfigException + e.GetTraceMessage(), null);
            }
        }

        private static string ParsePath(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    return null;
                }
                
                if (Path.IsPathRooted(path))
                {
                    return path;
                }
          
                return Path.Combine(UIDir, path);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.PathBindingException, ex.Message, path));
            }
        }

        #region initialize

        static UIFrames()
        {
            // Designer mode returns before any settings, themes or Lua entry are touched, leaving
            // every path null and UI empty.
            if (IsInDesignerMode)
            {
                return;
            }

            LoadUISetting();

            LoadAssemblyStyle();
            
            #region  script

            ((IDictionary<string, object>)UI).Add("Lua", new Script_Function());

            #endregion

            G.AddObject("UI", UI);
        }

        #endregion

        #region build


        /// <summary>
        /// BuildStyle logs its own errors, so only exceptions from BuildWindow reach the catch.
        /// When BuildWindow returns null without throwing (no path, missing file, a non-.xaml
        /// extension, or a root that is not a Window), MainWindow stays null and Run will throw.
        /// </summary>
        public static void Build()
        {
            Trace.WriteLine("[UI] Begin Build...");

            Exception ex = null;
            Window window = null;

            try
            {
                BuildStyle();

                window = BuildWindow();
            }
            catch (Exception e)
            {
                ex = e;
                // Clearing the window here sends the finally block down the fallback path.
                window = null;
            }
            finally
            {
                Trace.WriteLine("[UI] End Build");

                if (window == null)
                {
                    Application.Current.MainWindow = null;

                    if (ex != null)
                    {
                        // The fallback window's content is the EmptyPage resource text followed by
                        // the error message.
                        window = new DefaultWindow();
                        string message = Resources.EmptyPage;
                        message += ex.GetMessage();
                        window.Content = message;
                    }
                }

                if (window != null)
                {
                    window.UseLayoutRounding = true;
                    Application.Current.MainWindow = window;

                    // Each successful Build subscribes the cleanup handler to the window it
                    // created.
                    Application.Current.MainWindow.Closed += MainWindow_Closed;
                }
            }
        }

        /// <summary>
        /// Removes every FrameworkElement entry from UI so that page names can be registered again;
        /// "Lua" and other non-element values stay. Keys are collected first because removing
        /// entries during the foreach would invalidate the enumerator.
        /// </summary>
        private static void MainWindow_Closed(object sender, EventArgs e)
        {
            IDictionary<String, object> dictionary = UI;
            List<string> keys = new List<string>();

            foreach (var kv in dictionary)
            {
                if (kv.Value is FrameworkElement)
                {
                    keys.Add(kv.Key);
                }
            }

            foreach (var key in keys)
            {
                dictionary.Remove(key);
            }
        }

        private static Window BuildWindow()
        {
            // RenderCapability.Tier keeps the rendering tier in its high word, so the shift yields
            // 0, 1 or 2; the value is only traced.
            int tier = RenderCapability.Tier >> 16;
            Trace.WriteLine("[UI] Tier : " + tier.ToString());
            Trace.WriteLine("[UI] Start Build Main.xaml...");

            if (string.IsNullOrEmpty(MainPath))
            {
                return null;
            }

            if (!File.Exists(MainPath))
            {
                return null;
            }

            Window window = null;

            //.xaml
            if (Path.GetExtension(MainPath).Equals(".xaml", StringComparison.CurrentCultureIgnoreCase))
            {
                ParserContext context = new ParserContext();

                using (StreamReader stream = new StreamReader(MainPath))
                {
                    // A root that is not a Window becomes null through the "as" cast, while XAML
                    // parse errors propagate to Build.
                    window = XamlReader.Load(stream.BaseStream, context) as Window;
                }
            }

            Trace.WriteLine("[UI] End Build Main.xaml");

            return window;
        }

        //加载默认样式
        private static void LoadAssemblyStyle()
        {
            // Adds this assembly's theme and then the Controls theme. If the first load throws,
            // the error is logged and the second dictionary is not added.
            try
            {
                Trace.WriteLine("[UI] Begin build Style...");
                var uri = new System.Uri(@"pack://application:,,,/Bravevia.Phoenix.UI.Interactions;component/Themes/Generic.xaml", UriKind.RelativeOrAbsolute);

                Application.Current.Resources.MergedDictionaries.Add(
                    new ResourceDictionary() { Source = uri });

                uri = new System.Uri(@"pack://application:,,,/Bravevia.Phoenix.UI.Controls;component/Theme/Generic.xaml", UriKind.RelativeOrAbsolute);

                Application.Current.Resources.MergedDictionaries.Add(
                    new ResourceDictionary() { Source = uri });
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// A null path, a missing file or a root that is not a ResourceDictionary is skipped
        /// silently, and parse errors are logged rather than rethrown. Because this dictionary is
        /// merged after the assembly themes, its keys win on resource lookup.
        /// </summary>
        private static void BuildStyle()
        {
            try
            {
                if (string.IsNullOrEmpty(StylesPath))
                {
                    return;
                }

                if (!File.Exists(StylesPath))
                {
                    return;
                }

                ResourceDictionary rd = null;

                ParserContext context = new ParserContext();

                Trace.WriteLine("[UI] Begin loaded Style...");

                using (StreamReader stream = new StreamReader(StylesPath))
                {
                    rd = XamlReader.Load(stream.BaseStream, context) as ResourceDictionary;
                }

                Trace.WriteLine("[UI] end loaded Style");

                Trace.WriteLine("[UI] begin Merged Style...");
                if (rd != null)
                {
                    Application.Current.Resources.MergedDictionaries.Add(rd);
                }

                Trace.WriteLine("[UI] end Merged Style");

                Trace.WriteLine("[UI] end build Style");            
            }
            catch (Exception e)
            {
                Log.Error(e.Message, e.StackTrace);
            }
        }

        #endregion

        #region render

        public static void Run()
        {
            Trace.WriteLine("[UI] Begin Render...");
            // Without a main window from Build, the failure is logged as a warning and then thrown
            // as an IOException.
            if (Application.Current.MainWindow == null)
            {
                Log.Warning(Resources.FailedToBuildPage, null);
                throw new IOException(Resources.FailedToBuildPage);
            }

            Application.Current.MainWindow.Show();

            Application.Current.MainWindow.ContentRendered += delegate (object o, EventArgs e)
            {
                Trace.WriteLine("[UI] End Render");
            };
        }

        #endregion

        #region 配置

        /// <summary>
        /// Returns null when the name is absent or its value is not a FrameworkElement, as with
        /// "Lua".
        /// </summary>
        public static FrameworkElement GetXPage(string name)
        {
            IDictionary<string, object> dictionary = UI;
            object value = null;
            if (dictionary.TryGetValue(name, out value))
            {
                return value as FrameworkElement;
            }

            return null;
        }

        /// <summary>
        /// 注册自定义资源
        /// </summary>
        public static void RegisterStyle(string assemblyName, string resourcesPath)
        {
            try
            {
                var uri = new System.Uri(@"pack://application:,,,/" + assemblyName + ";component/" + resourcesPath, UriKind.RelativeOrAbsolute);
                
                Application.Current.Resources.MergedDictionaries.Add(
                    new ResourceDictionary() { Source = uri });
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// 添加页面
        /// </summary>
        internal static void AddXPage(string name, FrameworkElement page)
        {
            IDictionary<String, object> container = UI;
            // A duplicate name is logged and ignored, so the first page keeps the name until the
            // main window closes. The name "Lua" is always taken.
            if (container.ContainsKey(name))
            {
                Log.Error(string.Format(Resources.ExsitEqualXpageName, name), null);
                return;
            }
            container.Add(name, page);
        }

        internal static event EventHandler PageVisibled;

        /// <summary>
        /// Raises PageVisibled with null event arguments, only for a sender rendered inside the
        /// main window and only when the new value is true.
        /// </summary>
        internal static void RaisePageVisibled(object sender, DependencyPropertyChangedEventArgs e)
        {
            var presentationSource = PresentationSource.FromVisual(sender as Visual);
            if (presentationSource == null)
            {
                return;
            }

            // A sender with no presentation source returns above; a sender hosted in another
            // window returns here.
            if (!presentationSource.RootVisual.Equals(MainWindow))
            {
                return;
            }

            // The string comparison matches a boxed true, whose text is "True".
            if (e.NewValue.ToString() == true.ToString())
            {
                var handler = PageVisibled;
                if (handler != null)
                {
                    handler(sender, null);
                }
            }
        }

        public static Window MainWindow
        {
            get
            {
                return Application.Current.MainWindow;
            }
        }

        public static bool IsInDesignerMode
        {
            get
            {
                if (IsInExtendDesiger)
                {
                    return true;
                }

                // Reads the default value of DesignerProperties.IsInDesignModeProperty from the
                // DependencyObject metadata.
                return (bool)DesignerProperties.IsInDesignModeProperty.
                        GetMetadata(typeof(DependencyObject)).DefaultValue; 
            }
        }

        /// <summary>
        /// Assigning this flag runs the static constructor first, so it cannot stop that setup; it
        /// only affects later IsInDesignerMode reads.
        /// </summary>
        public static bool IsInExtendDesiger
        {
            get;
            set;
        }
    }
}

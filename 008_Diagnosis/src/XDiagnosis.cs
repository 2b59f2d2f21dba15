/*
 * Entry point for the diagnosis and help windows. Launch wires up Ctrl+Shift+D, either through a
 * keyboard hook or a hotkey on the main window, and loads an embedded Lua script into two Lua
 * states. Each window runs modally on its own background STA thread, and its field is cleared when
 * it closes. That field and the thread state decide whether a later request may start a new
 * thread. CloseDiagnosis and Dispose close windows by marshaling to their dispatchers.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.LogService;
using System.ComponentModel;
using Diagnosis.PInvoke;

namespace Diagnosis
{
    public class XDiagnosis : IDisposable
    {
        private MainWindows mainWindows = null;
        private KeyboardHook keyboardHook = null;
        private Thread windowThread = null;
        /// <summary>
        /// Static, so one lock serializes creation of both window kinds across all instances.
        /// </summary>
        private static readonly object lockObj = new object();

        private BaseWindow helpSystem = null;
        private Thread helpSystemThread = null;

        /// <summary>
        /// 启动
        /// </summary>
        public void Launch(bool isHook = false)
        {
            // On the hook path, KeyDownProcess filters the keys itself. Otherwise Ctrl+Shift+D is
            // registered as a hotkey on the main window and unregistered when that window closes.
            if (isHook)
            {
                //键盘HOOK
                keyboardHook = new KeyboardHook();
                keyboardHook.KeyDownEvent += new KeyboardHook.KeyDownEventDelegate(KeyDownProcess);
            }
            else
            {
                //hotkey
                RegisterHotkey.Register(Application.Current.MainWindow, HotkeyModifiers.MOD_CONTROL_SHIFT, Key.D, AsyncShowDiagnosis);
                Application.Current.MainWindow.Closing += delegate (Object o, CancelEventArgs e)
                {
                    RegisterHotkey.Unregister(Application.Current.MainWindow, AsyncShowDiagnosis);
                    RegisterHotkey.Unregister(Application.Current.MainWindow, AsyncShowHelpSystem);
                };
            }
            // The same embedded script is run in both the script Lua state and the main runtime
            // Lua state, so its definitions exist in each.
            LoadLuaScript(Scripts.Lua);
            LoadLuaScript(LuaRuntime.MainLua);
        }

        /// <summary>
        /// 加载Lua文件
        /// </summary>
        private void LoadLuaScript(LuaNet.NLua nLua)
        {
            // Reads the script from the assembly's embedded resources and runs it with a chunk
            // name that identifies it in Lua error messages.
            using (Stream stream = Assembly.GetAssembly(typeof(XDiagnosis)).GetManifestResourceStream("Diagnosis.Resources.MemoryReferenceInfo.lua"))
            {
                stream.Position = 0;
                using (StreamReader sr = new StreamReader(stream))
                {
                    nLua.DoString(sr.ReadToEnd(), "MemoryReferenceInfo.lua");
                }
            }
        }

        /// <summary>
        /// 异步显示对话框
        /// </summary>
        private void AsyncShowDiagnosis()
        {
            try
            {
                // Double-checked: the outer test avoids the lock on repeated presses, and the
                // inner one repeats the test under the lock. A thread starts when none was ever
                // started and no window exists, or when the previous thread has finished. While a
                // window is open, its thread is still inside ShowDialog, so extra presses do
                // nothing.
                if (((mainWindows == null) && (windowThread == null)) || ((windowThread != null) && (!windowThread.IsAlive)))
                {
                    lock (lockObj)
                    {
                        if (((mainWindows == null) && (windowThread == null)) || ((windowThread != null) && (!windowThread.IsAlive)))
                        {
                            windowThread = new Thread(() =>
                            {
                                try
                                {
                                    ShowDiagnosis();
                                }
                                catch (Exception ex)
                                {
                                    // Errors inside the thread are shown from that thread and the
                                    // field is reset, so the next request can start over.
                                    MessageBox.Show(ex.Message);
                                    mainWindows = null;
                                }
                            });
                            //多线程创建WINDOW
                            windowThread.TrySetApartmentState(ApartmentState.STA);
                            // Background threads do not keep the process alive, so an open window
                            // does not block application exit; the STA state set above is required
                            // for WPF windows.
                            windowThread.IsBackground = true;
                            windowThread.Start();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                mainWindows = null;
            }
        }

        /// <summary>
        /// Same single-instance pattern as AsyncShowDiagnosis, applied to the help window and its
        /// own thread.
        /// </summary>
        private void AsyncShowHelpSystem()
        {
            try
            {
                if (((helpSystem == null) && (helpSystemThread == null)) || ((helpSystemThread != null) && (!helpSystemThread.IsAlive)))
                {
                    lock (lockObj)
                    {
                        if (((helpSystem == null) && (helpSystemThread == null)) || ((helpSystemThread != null) && (!helpSystemThread.IsAlive)))
                        {
                            helpSystemThread = new Thread(() =>
                            {
                                try
                                {
                                    ShowHelpSystem();
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message);
                                    helpSystem = null;
                                }
                            });
                            //多线程创建WINDOW
                            helpSystemThread.TrySetApartmentState(ApartmentState.STA);
                            helpSystemThread.IsBackground = true;
                            helpSystemThread.Start();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                helpSystem = null;
            }
        }

        /// <summary>
        /// 显示
        /// </summary>
        public void ShowDiagnosis()
        {
            // Runs on the calling thread and blocks in ShowDialog until the window closes. The
            // Closed handler clears the field, which IsShowing and the next show request rely on.
            mainWindows = new MainWindows();
            mainWindows.Closed += (sender, e) =>
            {
                mainWindows = null;
            };
            mainWindows.ShowDialog();
        }

        public void ShowHelpSystem()
        {
            // Builds the help window with a packaged icon and a localized title that falls back to
            // the given text.
            var appIcon = new BitmapImage(new System.Uri("pack://application:,,,/Diagnosis;component/Images/melrorix.ico", UriKind.RelativeOrAbsolute));
            helpSystem = new BaseWindow("Diagnosis.MainPage", new MainPage(), Localizer.LS("Diagnosis.HeathDefaultWindowTitle", "健康系统"), appIcon);
            helpSystem.Closed += (sender, e) =>
            {
                helpSystem = null;
            };
            helpSystem.ShowDialog();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void CloseDiagnosis()
        {
            // Copies each field to a local first, because the Closed handlers on the window
            // threads can set the fields to null at any time. Invoke runs Close on the window's
            // own thread and waits for it to finish.
            var window = mainWindows;
            if (window != null)
                window.Dispatcher.Invoke(new Action(window.Close));
            var helpWindow = helpSystem;
            if (helpWindow != null)
                helpWindow.Dispatcher.Invoke(new Action(helpWindow.Close));
        }

        #region 定义属性接口
        /// <summary>
        /// 显示标志
        /// </summary>
        public bool Show
        {
            set
            {
                // Write-only flag: true opens the window synchronously on the setting thread,
                // blocking that thread until the window closes; false does nothing.
                if (value != true)
                    return;
                ShowDiagnosis();
            }
        }

        /// <summary>
        /// 关闭标志
        /// </summary>
        public bool Close
        {
            set
            {
                if (value != true)
                    return;
                CloseDiagnosis();
            }
        }
        /// <summary>
        /// 正在显示
        /// </summary>
        public bool IsShowing
        {
            get
            {
                // Tracks only the diagnosis window, not the help window.
                return mainWindows != null;
            }
        }
        #endregion

        /// <summary>
        /// 按键处理函数
        /// </summary>
        private void KeyDownProcess(KeyboardHookEventArgs e)
        {
            // Only the left Ctrl and left Shift keys count here.
            if ((e.Key == System.Windows.Forms.Keys.D) && e.isLCtrlPressed && e.isLShiftPressed)
                AsyncShowDiagnosis();
        }

        private static string diagnosisDirPath = string.Empty;
        public static string DiagnosisDirPath
        {
            get
            {
                // Computed and created on first access, then cached for the process, so later
                // changes to ActiveConfigDir are not picked up.
                if (string.IsNullOrWhiteSpace(diagnosisDirPath))
                {
                    diagnosisDirPath = Path.GetFullPath(Path.Combine(Runtime.Instance.Setting.ActiveConfigDir, @"_Diagnosis\"));
                    if (!Directory.Exists(diagnosisDirPath))
                    {
                        Directory.CreateDirectory(diagnosisDirPath);
                    }
                }
                return diagnosisDirPath;
            }
        }

        #region 实现IDispose接口
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribes before stopping and disposing the hook; the field is null when
                // Launch took the hotkey path.
                if (keyboardHook != null)
                {
                    keyboardHook.KeyDownEvent -= new KeyboardHook.KeyDownEventDelegate(KeyDownProcess);
                    keyboardHook.StopHook();
                    keyboardHook.Dispose();
                    keyboardHook = null;
                }

                if (mainWindows != null)
                {
                    // Close must run on the window's dispatcher thread; Invoke blocks until it has
                    // run.
                    mainWindows.Dispatcher.Invoke(new Action(() =>
                    {
                        mainWindows.Close();
                    }));
                    mainWindows = null;
                }

                if (windowThread != null)
                {
                    try
                    {
                        // Aborts the window thread. A ThreadAbortException caught here is logged
                        // at inner level and any other failure as a warning; the field is cleared
                        // in either case.
                        windowThread.Abort();
                    }
                    catch (System.Threading.ThreadAbortException ex)
                    {
                        Log.Inner(ex.Message);
                    }
                    catch (Exception ex)
                    {
                        Log.Warning(ex.Message);
                    }
                    windowThread = null;
                }
            }
        }
        #endregion
    }
}

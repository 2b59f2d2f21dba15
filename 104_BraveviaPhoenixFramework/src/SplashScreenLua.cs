/*
 * Keeps the splash screen's text and progress in static state and forwards changes to the startup
 * UI extension. That extension is resolved lazily through RuntimeAdapter, so the adapter must be
 * built first. A 100 ms timer animates progress until it reports StartupComplete, and Lua scripts
 * can set the text or progress directly through the two LuaFunction methods.
 */
using System;
using System.Threading;
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework
{
    internal class SplashScreenLua
    {
        static string text = string.Empty;
        /// <summary>
        /// 所有的启动进度
        /// </summary>
        private static int allProgress = 100;
        /// <summary>
        /// 已完成的进度
        /// </summary>
        static int completeProgress = 0;

        /// <summary>
        /// If the service is missing, the as cast yields null and reading Current throws. Lazy with
        /// its default mode caches that exception for every later use.
        /// </summary>
        static Lazy<IStartupProcessExtension> progressUI = new Lazy<IStartupProcessExtension>(() =>
        {

            return (RuntimeAdapter.Instance.GetService(typeof(VeilStartupExtension)) as VeilStartupExtension).Current;
        });
        public static string Text { get => text; set => text = value; }
        /// <summary>
        /// 获取或设置启动界面最大进度
        /// </summary>
        public static int MaxProgress { get => allProgress; set => allProgress = value; }
        /// <summary>
        /// 获取或设置启动界面已完成进度
        /// </summary>
        public static int Progress { get => completeProgress; set => completeProgress = value; }
        /// <summary>
        /// 改变启动状态
        /// </summary>
        /// <param name="state"></param>
        public static void ChangeStartupState(StartupState state)
        {
            progressUI.Value.StartupStateChanged(state);
        }

        /// <summary>
        /// 启动加载界面中的文本信息
        /// </summary>
        /// <param name="info"></param>
        public static void SetProcessInfo(string info)
        {
            progressUI.Value.StartupApplicationUI(info);
        }
        static Timer progressTimer = null;

        static int startupTime = 0;
        static int count = 0;
        static int progress = 0;
        private static void ProgressTimerStart()
        {
            count = 0;
            startupTime = 2000;
            MainApplication.FormClose = false;
            // Fires first after 100 ms and then every 100 ms on thread-pool threads.
            progressTimer = new Timer(TimerCallback, null, 100, 100);
        }
        /// <summary>
        /// 加载进度改变之后触发的事件方法
        /// </summary>
        /// <param name="sender"></param>
        private static void TimerCallback(Object sender)
        {
            // Closing the form divides the tail length by 10. Example with DISPLAYONTIMER 5: the
            // timer stops once count reaches 2049 while open, or 2004 once FormClose is set.
            int c = MainApplication.FormClose ? 10 : 1;

            if (count >= startupTime + (MainApplication.DISPLAYONTIMER * 10 / c) - 1)
            {

                progressUI.Value.StartupStateChanged(StartupState.StartupComplete);
                Progress = MaxProgress;
                ProgressTimerStop();
            }
            else
            {
                if (!MainApplication.FormClose)
                {
                    if (count >= startupTime)
                    {
                        // Example with DISPLAYONTIMER 5: at count 2009 this gives 10 * 100 / 50 =
                        // 20. The multiple of 20 is bumped to 21, so those values are never shown.
                        Progress = (count - startupTime + 1) * 100 / (MainApplication.DISPLAYONTIMER * 10);
                        if (Progress % 20 == 0)
                        {
                            Progress += 1;
                        }
                        // Text is a format string with Progress as its argument; text without a
                        // placeholder shows no number, and stray braces make string.Format throw.
                        progressUI.Value.StartupProcessChanged(string.Format(Text, Progress), Progress);
                    }
                }
                else
                {
                    // Moves a tenth of the remaining distance plus one, e.g. from 50 of 100 to 50
                    // + 5 + 1 = 56.
                    Progress += ((MaxProgress - Progress) / 10) + 1;
                    progressUI.Value.StartupProcessChanged(string.Format(Text, Progress), Progress);
                }
            }
            count++;

        }
        /// <summary>
        /// 终止启停进度条
        /// </summary>
        private static void ProgressTimerStop()
        {
            progressTimer.Dispose();
        }

        /// <summary>
        /// 更改启动画面文字
        /// </summary>
        /// <param name="splashText"></param>
        [LuaNet.LuaFunction]
        public static void ChangeSplashText(string splashText)
        {
            // Stores the new text and passes it to the UI unformatted, unlike the timer path.
            progressUI.Value.StartupProcessChanged(Text = splashText, Progress);
        }

        /// <summary>
        /// 更改进度条
        /// </summary>
        /// <param name="percent"></param>
        [LuaNet.LuaFunction]
        public static void ChangeSplashProgress(int percent)
        {
            Progress = percent;
            progressUI.Value.StartupProcessChanged(Text, Progress);
        }
    }
}

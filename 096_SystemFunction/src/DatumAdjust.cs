/*
 * Watches every axis of every channel on each tick of the application's major timer and, when an
 * axis newly reports IsOutLimit, shows a modal DatumAdjustSafeDialog on the UI dispatcher. The
 * showDialog flag is set under the lock in the tick handler and cleared in Dialog_Closed, so later
 * ticks neither rescan nor open a second dialog while one is pending. When the dialog closes, the
 * indexes of axes still out of limit go to Phoenix as a comma-separated string, together with a
 * manual-adjust flag. IsOutLimits keeps the last seen state for each axis index, so only a change
 * can raise the dialog. Reading Instance for the first time is what subscribes to the timer, and
 * runtime disposal removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core;

namespace SystemFunction
{
    /// <summary>
    /// DatumAdjust class
    /// </summary>
    internal class DatumAdjust
    {
        /// <summary>
        /// 是否显示标志
        /// </summary>
        private bool showDialog;

        /// <summary>
        /// is out limits
        /// </summary>
        private Dictionary<int, bool> isOutLimits;

        /// <summary>
        /// the locker
        /// </summary>
        private static object locker = new object();

        /// <summary>
        /// channels
        /// </summary>
        private Channels channels = Phoenix.GetObject("#Channels") as Channels;

        /// <summary>
        /// instance
        /// </summary>
        private static DatumAdjust instance = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="DatumAdjust"/> class
        /// </summary>
        private DatumAdjust()
        {
            // These subscriptions are made once, when Instance first constructs the object; the
            // timer handler is detached again in Instance_Disposed.
            Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
            Runtime.Instance.Disposed += Instance_Disposed;
        }

        /// <summary>
        /// major timer_ tick
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event</param>
        private void MajorTimer_Tick(object sender, EventArgs e)
        {
            lock (locker)
            {
                // While a dialog is pending, the scan is skipped, so the stored states stay frozen
                // until Dialog_Closed clears the flag.
                if (showDialog)
                {
                    return;
                }

                for (int i = 0; i < channels.Count; i++)
                {
                    foreach (Axis axis in channels[i].Axes)
                    {
                        // Only a change against the last stored state counts, so an axis that
                        // stays out of limit does not reopen the dialog after it is closed; the
                        // axis index must already be a key built by IsOutLimits.
                        if (IsOutLimits[axis.Index] != axis.IsOutLimit)
                        {
                            IsOutLimits[axis.Index] = axis.IsOutLimit;
                            // The OR keeps the flag set once any axis went out of limit in this
                            // pass: axis 2 going false to true and axis 5 going true to false
                            // still leaves it true.
                            showDialog |= axis.IsOutLimit;
                        }
                    }
                }

                if (showDialog)
                {
                    // BeginInvoke queues the dialog on the UI thread, so the tick handler returns
                    // at once and the lock is not held while the dialog is open.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        DatumAdjustSafeDialog dialog = new DatumAdjustSafeDialog();
                        // The icon is replaced only when the icon file exists in the application
                        // base directory.
                        if (File.Exists(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "melrorix.ico")))
                        {
                             dialog.Icon = new BitmapImage(new Uri(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "melrorix.ico")));
                        }
                        // Attached before ShowDialog so the closing logic runs when the modal loop
                        // ends.
                        dialog.Closed += Dialog_Closed;
                        dialog.ShowDialog();
                    }));
                }
            }
        }

        /// <summary>
        /// the instance disposed
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event</param>
        private void Instance_Disposed(object sender, EventArgs e)
        {
            Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
        }

        /// <summary>
        /// dialog_ closed
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event</param>
        private void Dialog_Closed(object sender, EventArgs e)
        {
            string isOutAxisStr = null;
            for (int i = 0; i < channels.Count; i++)
            {
                foreach (Axis axis in channels[i].Axes)
                {
                    if (axis.IsOutLimit)
                    {
                        // For out-of-limit axes 1 and 4 this builds "1,4"; it stays null when no
                        // axis is out of limit.
                        if (isOutAxisStr == null)
                        {
                            isOutAxisStr = axis.Index.ToString();
                        }
                        else
                        {
                            isOutAxisStr += "," + axis.Index.ToString();
                        }
                    }
                }
            }

            Phoenix.TrySetObject("#Absolute.IsManualAdjust", true);
            Phoenix.TrySetObject("#Absolute.Adjust", isOutAxisStr);
            // Clearing the flag lets the next tick scan again.
            showDialog = false;
        }

        /// <summary>
        /// Gets the instance
        /// </summary>
        public static DatumAdjust Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DatumAdjust();
                }

                return instance;
            }
        }

        /// <summary>
        /// Gets the is out limits
        /// </summary>
        private Dictionary<int, bool> IsOutLimits
        { 
            get
            {
                if (isOutLimits == null)
                {
                    // Built once, on first use, with every axis index set to false, so an axis
                    // already out of limit on the first tick counts as a change; an index repeated
                    // across channels shares one entry.
                    isOutLimits = new Dictionary<int, bool>();
                    for (int i = 0; i < channels.Count; i++)
                    {
                        foreach (Axis axis in channels[i].Axes)
                        {
                            if (!isOutLimits.ContainsKey(axis.Index))
                            {
                                isOutLimits.Add(axis.Index, false);
                            }
                        }
                    }
                }

                return isOutLimits;
            }
        }
    }
}

/*
 * Supplies the QEC debug view to the workbench, building it on first access and reusing it
 * afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.SharpDevelop.Workbench;
using Bravevia.Phoenix.LogService;

namespace NcTune.QEC
{
    /// <summary>
    /// 内部QEC调试主界面
    /// </summary>
    public class QECDebugPad : AbstractPadContent
    {
        private QECDebug view;

        /// <summary>
        /// 界面对象
        /// </summary>
        public override object Control
        {
            get
            {
                try
                {
                    // If construction throws, view stays null, so the next access tries again.
                    if (view == null)
                    {
                        view = new QECDebug();
                    }
                    return view;
                }
                catch (Exception e)
                {
                    // The failure is logged as a warning and null is returned instead of the view.
                    Log.Warning("循圆调试界面构建失败！" + e.Message);
                    return null;
                }

            }
        }
    }
}

/*
 * Builds per-axis and all-axes commands that set the datum (zero offset) on axes with EncoderType
 * 1. The builder stores each axis index in a cloned codon under "aIndex", and DatumMenuItem parses
 * it back to find its axis. Running requires every channel to be idle. Each channel is then passed
 * to ModeManager.ToHome before the index, or a comma-separated index list, is written to the
 * Absolute.SetDatum variable. The base-pulse check is not applied to these commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.Core;
using NcTune.Delegate;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace NcTune.Absolute
{
    /// <summary>
    /// 按轴设置零点偏差按钮生成
    /// </summary>
    public class DatumMenuItemBuilder : IMenuItemBuilder
    {
        /// <summary>
        /// 按照轴的数量生成对应的按钮
        /// </summary>
        /// <param name="codon"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public IEnumerable<object> BuildItems(Codon codon, object parameter)
        {
            List<MenuItem> menuItems = new List<MenuItem>();
            UIElement inputElement = parameter as UIElement;
            // A parameter that is not a UIElement gives an empty item list.
            if (inputElement != null)
            {
                foreach (Axis axis in AbsoluteHelper.GetAxisList())
                {
                    // For example, axis index 3 yields id MenuItem_SetDatum_A3 and aIndex "3"; the
                    // class property routes the click to DatumMenuItem.
                    Properties axProperties = codon.Properties.Clone();
                    axProperties["id"] = string.Format("MenuItem_SetDatum_A{0}", axis.Index);
                    axProperties["aIndex"] = string.Format("{0}", axis.Index);
                    axProperties["label"] = "${res:NcTune.Absolute.SetDatumSingleAxis}";
                    axProperties["class"] = "NcTune.Absolute.DatumMenuItem";
                    axProperties["loadclasslazy"] = "false";

                    // The axis-name suffix keeps each generated codon name distinct.
                    Codon axCodon = new Codon(codon.AddIn, codon.Name+"_"+axis.Name,
                        axProperties, codon.Conditions);

                    menuItems.Add(new SDMenuCommand(inputElement, axCodon, parameter, axCodon.Conditions, axis.Name));
                }
            }

            return menuItems;
        }
    }

    /// <summary>
    /// 按轴设置绝对值使能(零点偏差)
    /// </summary>
    public class DatumMenuItem : AbstractCheckableMenuCommand
    {
        private Axis axis;
        /// <summary>
        /// 当前关联的轴
        /// </summary>
        public Axis Axis
        {
            get
            {
                if (axis!=null)
                {
                    return axis;
                }

                Axes axes = Axes.Instance;
                // aIndex comes from DatumMenuItemBuilder; parsing throws if it is absent or not
                // numeric.
                string strIndex = Codon.Properties["aIndex"];
                int iIndex = Int32.Parse(strIndex);
                return axes[iIndex];
            }
        }

        /// <summary>
        /// 当前命令是否可用
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                if (!AbsoluteHelper.CanAllCannelExecute())
                {
                    return false;
                }
                // Only the encoder type is checked here; base pulse validity does not gate datum
                // setting.
                if (Axis.EncoderType!=1) // 1是绝对式编码器，0是增量式编码器
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 执行功能
        /// </summary>
        public override void Run()
        {
            //先判断目前是不是可以直接运行
            if (!AbsoluteHelper.CanAllCannelExecute())
            {
                // Channel state can change after IsEnabled was read, so it is re-checked; on
                // failure WrongState is logged and no mode switch is attempted.
                Bravevia.Phoenix.LogService.Log.Warning(ResourceService.GetString("NcTune.Absolute.WrongState"), null);
                return;
            }

            //切换到HOME模式
            foreach (Channel channel in ChannelManager.Channels)
            {
                bool reachedHome=ModeManager.ToHome(channel);
                if (!reachedHome)
                {
                    Bravevia.Phoenix.LogService.Log.Warning(ResourceService.GetString("NcTune.Absolute.WrongMode"), null);
                    return;
                }
            }

            //设置G代码
            PhoenixDelegate.Set(Phoenix.Prefix_Sharp + "Absolute.SetDatum", Axis.Index.ToString());
        }

    }

    /// <summary>
    /// 设置所有轴绝对值使能(零点偏差)
    /// </summary>
    public class DatumAllMenuItem : AbstractCheckableMenuCommand
    {
        /// <summary>
        /// 当前命令是否可用
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                if (!AbsoluteHelper.CanAllCannelExecute())
                {
                    return false;
                }
                // This only checks that some axis exists; EncoderType filtering happens in Run.
                if (AbsoluteHelper.GetAxisList().Count==0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 执行功能
        /// </summary>
        public override void Run()
        {
            // The all-axes command returns here without logging, unlike the single-axis one; it
            // switches channels to HOME only once there is an axis to set.
            if (!AbsoluteHelper.CanAllCannelExecute())
            {
                return;
            }
            string temStr = null;
            foreach (Axis axis in AbsoluteHelper.GetAxisList())
            {
                // Collects the EncoderType 1 axes as a comma-separated list; for example, indexes
                // 1 and 4 give "1,4".
                if (axis.EncoderType == 1)
                {
                    if (temStr==null)
                    {
                        temStr = axis.Index.ToString();
                    }
                    else
                    {
                        temStr = temStr + "," + axis.Index.ToString();
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(temStr))
            {
                return;
            }

            //切换到HOME模式
            foreach (Channel channel in ChannelManager.Channels)
            {
                bool reachedHome = ModeManager.ToHome(channel);
                if (!reachedHome)
                {
                    Bravevia.Phoenix.LogService.Log.Warning(ResourceService.GetString("NcTune.Absolute.WrongMode"), null);
                    return;
                }
            }
            
            //设置G代码
            PhoenixDelegate.Set(Phoenix.Prefix_Sharp + "Absolute.SetDatum", temStr);
        }

    }
}

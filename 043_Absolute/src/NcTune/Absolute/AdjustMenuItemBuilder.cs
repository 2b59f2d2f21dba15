/*
 * Builds per-axis and all-axes menu commands that start reference-point adjustment on axes with
 * EncoderType 1 and a valid base pulse. For each axis from AbsoluteHelper.GetAxisList, the builder
 * clones the incoming codon and stores the axis index under "aIndex". Each resulting
 * AdjustMenuItem parses that index back to find its axis. Both commands are enabled only while
 * every channel is idle. They run by writing one axis index, or a comma-separated list of indexes,
 * to the Absolute.Adjust variable through PhoenixDelegate.Set.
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
    /// 按轴参考点校准按钮生成
    /// </summary>
    public class AdjustMenuItemBuilder : IMenuItemBuilder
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
            // If the parameter is not a UIElement, the list is returned empty and no per-axis
            // items appear.
            if (inputElement != null)
            {
                foreach (Axis axis in AbsoluteHelper.GetAxisList())
                {
                    // Cloning leaves the source codon's properties untouched while each axis gets
                    // its own id, index and class. For example, axis index 2 yields id
                    // MenuItem_Adjust_A2 and aIndex "2".
                    Properties axProperties = codon.Properties.Clone();
                    axProperties["id"] = string.Format("MenuItem_Adjust_A{0}", axis.Index);
                    axProperties["aIndex"] = string.Format("{0}", axis.Index);
                    axProperties["label"] = "${res:NcTune.Absolute.AdjustSingleAxis}";
                    axProperties["class"] = "NcTune.Absolute.AdjustMenuItem";
                    axProperties["loadclasslazy"] = "false";

                    // Appending the axis name gives each generated codon a distinct name.
                    Codon axCodon = new Codon(codon.AddIn, codon.Name + "_" + axis.Name,
                        axProperties, codon.Conditions);

                    menuItems.Add(new SDMenuCommand(inputElement, axCodon, parameter, axCodon.Conditions, axis.Name));
                }
            }

            return menuItems;
        }
    }

    /// <summary>
    /// 按轴进行参考点校准
    /// </summary>
    public class AdjustMenuItem : AbstractCheckableMenuCommand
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
                // aIndex is written by AdjustMenuItemBuilder; Int32.Parse throws if the property
                // is absent or not numeric.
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
                // IsBasePulseValid must also hold, so an absolute-encoder axis without a valid
                // base pulse stays disabled.
                if (Axis.EncoderType!=1 || !Axis.IsBasePulseValid) // 1是绝对式编码器，0是增量式编码器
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
                // The state is checked again here because channel state can change between
                // evaluating IsEnabled and the click; on failure only a warning is logged.
                Bravevia.Phoenix.LogService.Log.Warning(ResourceService.GetString("NcTune.Absolute.WrongState"), null);
                return;
            }

            //设置G代码
            PhoenixDelegate.Set(Phoenix.Prefix_Sharp + "Absolute.Adjust", Axis.Index.ToString());

        }

    }

    /// <summary>
    /// 所有轴进行参考点校准
    /// </summary>
    public class AdjustAllMenuItem : AbstractCheckableMenuCommand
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
                // This only checks that some axis exists; the encoder-type and base-pulse
                // filtering happens in Run.
                if (AbsoluteHelper.GetAxisList().Count == 0)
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
            if (!AbsoluteHelper.CanAllCannelExecute())
            {
                return;
            }
            string temStr = null;
            // Builds a comma-separated index list of the qualifying axes; for example, if indexes
            // 0 and 2 qualify, the result is "0,2".
            foreach (Axis axis in AbsoluteHelper.GetAxisList())
            {
                if (axis.EncoderType == 1 && axis.IsBasePulseValid)
                {
                    if (temStr == null)
                    {
                        temStr = axis.Index.ToString();
                    }
                    else
                    {
                        temStr = temStr + "," + axis.Index.ToString();
                    }
                }
            }

            // When no axis qualifies, temStr stays null and nothing is sent.
            if (string.IsNullOrWhiteSpace(temStr))
            {
                return;
            }

            //设置G代码
            PhoenixDelegate.Set(Phoenix.Prefix_Sharp + "Absolute.Adjust", temStr);
        }
    }
}

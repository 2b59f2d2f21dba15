/*
 * Exposes a rectangle-bottom command and H and V parameter path strings for one channel. The
 * command takes a shape name, such as H or V, as its parameter. It reads that shape's Length,
 * Width and ToolDiameter through Phoenix.GetObject, using the same paths the properties return. It
 * stops with a logged warning if any read fails or either side is smaller than the tool; only then
 * does it write the wizard call into the channel's Auto object and set StartCode. It can run only
 * while the channel is Idle and Auto is not simulating.
 */
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using System;
using System.Windows.Input;

namespace NcTune.Wizard
{
    /// <summary>
    /// 洗底ViewModel
    /// </summary>
    class RectangleBottomViewModel
    {
        /// <summary>
        /// 当前Channel
        /// </summary>
        private Channel channel;

        /// <summary>
        /// 设置"自动"对象
        /// </summary>
        private Auto auto;

        /// <summary>
        /// 洗底命令
        /// </summary>
        private ICommand rectangleBottomCommand;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="channel">通道</param>
        public RectangleBottomViewModel(Channel channel)
        {
            this.channel = channel;
            // The as cast yields null if the "Auto" entry is not an Auto. Both command delegates
            // dereference auto without a check, so the channel must supply one.
            this.auto = channel["Auto"] as Auto;
        }

        /// <summary>
        /// "洗底"命令
        /// </summary>
        public ICommand RectangleBottomCommand
        {
            get
            {
                // Created on the first read and cached, so every later read returns the same
                // command instance.
                return rectangleBottomCommand ?? (rectangleBottomCommand = new RelayCommand<string>(o =>
                {
                    // The try covers only the lookups, parsing and size check. The code assignment
                    // below runs only when none of them returned early.
                    try
                    {
                        // With o = "H" this path equals HLength's value. The object found is
                        // turned into text and parsed with double.Parse, which follows the current
                        // culture. A null result makes ToString throw, and non-numeric text throws
                        // FormatException; both land in the catch below.
                        var length = double.Parse(Phoenix.GetObject(string.Format("{0}{1}.Wizard.Rectangle.Bottom.{2}.Length",Phoenix.Prefix_Sharp,channel.Name, o)).ToString());
                        var width = double.Parse(Phoenix.GetObject(string.Format("{0}{1}.Wizard.Rectangle.Bottom.{2}.Width", Phoenix.Prefix_Sharp, channel.Name, o)).ToString());
                        var toolDiameter = double.Parse(Phoenix.GetObject(string.Format("{0}{1}.Wizard.Rectangle.Bottom.{2}.ToolDiameter", Phoenix.Prefix_Sharp, channel.Name, o)).ToString());
                        // The comparison is strict, so equal sizes pass. Length 50, Width 8 and
                        // ToolDiameter 10 fail on width, while Length 50, Width 10 and
                        // ToolDiameter 10 proceed. EachCut, Depth, start positions and spacing are
                        // not checked.
                        if (length < toolDiameter || width < toolDiameter)
                        {
                            // The message is looked up by resource key. Returning here leaves Code
                            // and StartCode untouched.
                            Log.Warning(ResourceService.GetString("NcTune.Wizard.ParameterSettingError"), null);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                       // Any exception from the reads or parsing is reduced to its message and
                       // logged, and the command ends without writing a call.
                       Log.Warning(ex.Message, null);
                       return;
                    }
                    // Reached only after validation. For example, o = "V" gives "%%
                    // Wizard.RectangleBottomV()".
                    auto.Code = string.Format("%% Wizard.RectangleBottom{0}()", o);
                    auto.StartCode = true;
                }, o =>
                {
                    // Enabled only on an Idle channel that is not in simulation. The parameter is
                    // not consulted, so H and V are enabled or disabled together.
                    if (channel.State != ChannelState.Idle)
                    {
                        return false;
                    }
                    if (auto.IsSimulation)
                    {
                        return false;
                    }
                    return true;
                }));
            }
        }

        #region Bottom H
        /// <summary>
        /// H形状长
        /// </summary>
        public string HLength
        {
            // The command builds this same text when its parameter is "H", so the value found at
            // this path is the one it validates.
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.H.Length", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// H形状宽
        /// </summary>
        public string HWidth
        {
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.H.Width", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// H形状起始位置X
        /// </summary>
        public string HStartPositionX
        {
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.H.StartPositionX", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// H形状起始位置Y
        /// </summary>
        public string HStartPositionY
        {
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.H.StartPositionY", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// H每次下刀吃刀
        /// </summary>
        public string HEachCut
        {
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.H.EachCut", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// H洗底深度
        /// </summary>
        public string HDepth
        {
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.H.Depth", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// H刀具直径
        /// </summary>
        public string HToolDiameter
        {
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.H.ToolDiameter", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// H刀点间距
        /// </summary>
        public string HToolPointSpacing
        {
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.H.ToolPointSpacing", Phoenix.Prefix_Sharp, channel.Name); }
        }
        #endregion

        #region Bottom V
        /// <summary>
        /// V长
        /// </summary>
        public string VLength
        {
            // These paths are identical to the H ones with V in place of H, and they match the
            // command's lookups for parameter "V".
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.V.Length", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// V宽
        /// </summary>
        public string VWidth
        {
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.V.Width", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// V形状起始位置X
        /// </summary>
        public string VStartPositionX
        {
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.V.StartPositionX", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// V形状起始位置Y
        /// </summary>
        public string VStartPositionY
        {
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.V.StartPositionY", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// V每次下刀吃刀
        /// </summary>
        public string VEachCut
        {
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.V.EachCut", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// V洗底深度
        /// </summary>
        public string VDepth
        {
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.V.Depth", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// V刀具直径
        /// </summary>
        public string VToolDiameter
        {
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.V.ToolDiameter", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// V刀点间距
        /// </summary>
        public string VToolPointSpacing
        {
            // Tool point spacing is exposed here but not read by the command's validation.
            get { return string.Format("{0}{1}.Wizard.Rectangle.Bottom.V.ToolPointSpacing", Phoenix.Prefix_Sharp, channel.Name); }
        }
        #endregion
    }
}

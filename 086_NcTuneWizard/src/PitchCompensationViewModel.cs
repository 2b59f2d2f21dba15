/*
 * Exposes a pitch-compensation command and a set of X, Y and Z parameter path strings for one
 * channel. The constructor keeps the channel and its "Auto" entry. When the command is allowed, it
 * writes a wizard call into that Auto object's Code and then sets StartCode. It is allowed only
 * while the channel is Idle and Auto is not simulating. Each parameter property builds its path on
 * every read from Phoenix.Prefix_Sharp, the channel's current name and an index, 0 for X, 1 for Y
 * and 2 for Z, so the strings follow the channel's name.
 */
using GalaSoft.MvvmLight.Command;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using System.Windows.Input;

namespace NcTune.Wizard
{
    /// <summary>
    /// 导螺距补偿ViewModel
    /// </summary>
    class PitchCompensationViewModel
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
        /// 螺距补偿命令
        /// </summary>
        private ICommand pitchCompensationCommand;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="channel">通道</param>
        public PitchCompensationViewModel(Channel channel)
        {
            this.channel = channel;
            // The as cast yields null when the "Auto" entry is missing or of another type. Both
            // command delegates dereference auto with no check, so the channel must supply an Auto
            // here or the command throws on first use.
            this.auto = channel["Auto"] as Auto;
        }

        /// <summary>
        /// "螺距补偿"命令
        /// </summary>
        public ICommand PitchCompensationCommand
        {
            get
            {
                // The null-coalescing assignment builds the command on the first read and caches
                // it, so every later read returns the same instance.
                return pitchCompensationCommand ?? (pitchCompensationCommand = new RelayCommand<string>(o =>
                {
                    // The command parameter is appended to the call name. A parameter of "X"
                    // yields "%% Wizard.PitchCompensationX()", and a null parameter formats as
                    // empty, yielding "%% Wizard.PitchCompensation()".
                    auto.Code = string.Format("%% Wizard.PitchCompensation{0}()", o);
                    // Set after Code, so the start flag is raised only once Code already holds the
                    // new call text.
                    auto.StartCode = true;
                }, o =>
                {
                    // Any channel state other than Idle disables the command; the command
                    // parameter plays no part in this check.
                    if (channel.State != ChannelState.Idle)
                    {
                        return false;
                    }
                    // Simulation mode also disables the command, even on an Idle channel.
                    if (auto.IsSimulation)
                    {
                        return false;
                    }
                    return true;
                }));
            }
        }

        /// <summary>
        /// X正向起始位置
        /// </summary>
        public string StartPositionX
        {
            // Index 0 is X. With a channel named "CH1" this returns Phoenix.Prefix_Sharp followed
            // by "CH1.Wizard.PitchCompensation[0].StartPosition". The other properties differ only
            // in index and final field.
            get { return string.Format("{0}{1}.Wizard.PitchCompensation[0].StartPosition", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// Y正向起始位置
        /// </summary>
        public string StartPositionY
        {
            get { return string.Format("{0}{1}.Wizard.PitchCompensation[1].StartPosition", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// Z正向起始位置
        /// </summary>
        public string StartPositionZ
        {
            get { return string.Format("{0}{1}.Wizard.PitchCompensation[2].StartPosition", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// X正向结束位置
        /// </summary>
        public string EndPositionX
        {
            get { return string.Format("{0}{1}.Wizard.PitchCompensation[0].EndPosition", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// Y正向结束位置
        /// </summary>
        public string EndPositionY
        {
            get { return string.Format("{0}{1}.Wizard.PitchCompensation[1].EndPosition", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// Z正向结束位置
        /// </summary>
        public string EndPositionZ
        {
            get { return string.Format("{0}{1}.Wizard.PitchCompensation[2].EndPosition", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// X测量点数
        /// </summary>
        public string PointCountX
        {
            // The point-count paths use the same indexing: 0, 1 and 2 line up with the X, Y and Z
            // suffixes.
            get { return string.Format("{0}{1}.Wizard.PitchCompensation[0].PointCount", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// Y测量点数
        /// </summary>
        public string PointCountY
        {
            get { return string.Format("{0}{1}.Wizard.PitchCompensation[1].PointCount", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// Z测量点数
        /// </summary>
        public string PointCountZ
        {
            get { return string.Format("{0}{1}.Wizard.PitchCompensation[2].PointCount", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// X测量循环次数
        /// </summary>
        public string CycleTimesX
        {
            get { return string.Format("{0}{1}.Wizard.PitchCompensation[0].CycleTimes", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// Y测量循环次数
        /// </summary>
        public string CycleTimesY
        {
            get { return string.Format("{0}{1}.Wizard.PitchCompensation[1].CycleTimes", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// Z测量循环次数
        /// </summary>
        public string CycleTimesZ
        {
            get { return string.Format("{0}{1}.Wizard.PitchCompensation[2].CycleTimes", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// X测量停顿时间
        /// </summary>
        public string PauseTimeX
        {
            // The pause-time paths follow the same indexed pattern; nothing is read or checked
            // here, only the path text is returned.
            get { return string.Format("{0}{1}.Wizard.PitchCompensation[0].PauseTime", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// Y测量停顿时间
        /// </summary>
        public string PauseTimeY
        {
            get { return string.Format("{0}{1}.Wizard.PitchCompensation[1].PauseTime", Phoenix.Prefix_Sharp, channel.Name); }
        }

        /// <summary>
        /// Z测量停顿时间
        /// </summary>
        public string PauseTimeZ
        {
            get { return string.Format("{0}{1}.Wizard.PitchCompensation[2].PauseTime", Phoenix.Prefix_Sharp, channel.Name); }
        }
    }
}

/*
 * A singleton that triggers a save of dynamic parameters through DynManager.CheckAndSave on four
 * signals: a channel entering Idle, a file finishing loading in any channel's Auto object, the end
 * of an absolute-encoder read, and a timer that sees the upper word of an axis feedback pulse
 * change. Launch must be called once to subscribe to these events and start the timer. The
 * constructor hooks runtime disposal so the timer is released at shutdown. Event handlers and the
 * timer callback all reach the same SaveDynParam path, and the timer callback runs on a
 * thread-pool thread.
 */
using System;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.Framework;
using static Bravevia.Phoenix.Framework.DataManager;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Channels = Bravevia.Phoenix.MotionControl.Channel.Channels;
using ControllerApp;
using System.Threading;
using Bravevia.Phoenix.MotionControl.Core;

namespace SystemFunction
{
    public class DynManagerSave
    {
        #region 动态保存参数

        private Channels Channels { get; set; } = Phoenix.GetObject("#Channels") as Channels;

        private Absolute AbsoluteInstance { get; set; } = ControllerApp.Absolute.Instance;

        private Timer saveDynTimer;

        private static DynManagerSave instance = null;
        private bool bHasChange;
        /// <summary>
        /// One slot per axis, sized when the instance is created. All slots start at zero, so the
        /// first tick saves if any activated axis already has nonzero bits in its upper word.
        /// </summary>
        private long[] oldFeedBackPulse = new long[Axes.Instance.Length];

        private DynManagerSave()
        {
            Runtime.Instance.Disposing += Disposed;
        }

        /// <summary>
        /// The instance is created on first access, which also registers its Disposed handler with
        /// the runtime.
        /// </summary>
        public static DynManagerSave Instance
        {
            get {
                if(instance == null) {
                    instance = new DynManagerSave();
                }

                return instance;
            }
        }

        //启动时加载事件
        public void Launch()
        {
            Log.Inner("DynManagerSave_Launch");

            // Each channel index i needs a matching "#Ch{i}.Auto" object to exist, because the
            // cast result is used without a null check.
            for (int i = 0; i < Channels.Count; i++)
            {
                Channels[i].StateChanged += OnStateChanged;
                (Phoenix.GetObject($"#Ch{i}.Auto") as Auto).FileLoaded += FileLoaded;
            }
            AbsoluteInstance.ReadAbsEnded += ReadAbsEnded;

            Instance_Launching();
        }

        /// <summary>
        /// 绝对编码器轴 回参考点状态后立马读取，
        /// 需要考虑是否为绝对编值器轴，高低溢出问题会覆盖机械坐标
        /// </summary>
        private void Instance_Launching()
        {
            // 必须手动释放
            saveDynTimer = new Timer(e => {
                // Runs first after 1000 ms, then every 100 ms.
                for (int i = 0; i<Axes.Instance.Length; i++)
                {
                    long currentPulse = Axes.Instance[i].FeedBackPulse;
                    if (Axes.Instance[i].Activated == true)
                    {
                        // The mask keeps bits 32 to 62, so only changes in the upper word,
                        // excluding the sign bit, count. For example, old 0x00000000FFFFFFFF and
                        // new 0x0000000100000000 XOR to 0x00000001FFFFFFFF; masking leaves
                        // 0x100000000, which is nonzero, so a save is flagged. A change confined
                        // to the low 32 bits never triggers one.
                        if (((currentPulse ^ oldFeedBackPulse[i]) & 0x7FFFFFFF00000000) != 0)
                        {
                            bHasChange = true;
                        }
                        // The baseline advances only for activated axes, so an inactive axis is
                        // compared against its last value seen while active.
                        oldFeedBackPulse[i]= currentPulse;
                    }
                }

                if (bHasChange == true)
                {
                    Log.Inner("驱动器高位溢出，保存动态数据。");
                    // The flag is cleared before saving, so one save covers all axes that changed
                    // in this tick.
                    bHasChange = false;
                    SaveDynParam(true);
                }

            }, null, 1000, 100);
        }

        //配置状态改变事件
        private void OnStateChanged(object sender, ChannelStateChangedEventArgs e)
        {
            Log.Inner("DynManagerSave_OnStateChanged");

            // Only a transition into Idle saves; other state changes only log.
            if (e.NewValue == ChannelState.Idle)
            {
                SaveDynParam(true);
            }
        }

        //文件加载完成事件
        private void FileLoaded(object sender, EventArgs e)
        {
            Log.Inner("DynManagerSave_FileLoaded");

            SaveDynParam(true);
        }

        //回零事件
        private void ReadAbsEnded(object sender, EventArgs e)
        {
            //绝对编码器不设回零
            Log.Inner("DynManagerSave_ReadAbsEnded");

            SaveDynParam(true);
        }

        //保存
        private void SaveDynParam(bool isCheck)
        {
            if (isCheck)
            {
                DynManager.CheckAndSave();
            }
            else
            {
                DynManager.Save(true);
            }
            Log.Inner("Dynamic parameters saved successfully!", "Wood_DynManager");
        }

        private void Disposed(object sender, EventArgs e)
        {
            saveDynTimer.Dispose();
        }
        #endregion
    }
}

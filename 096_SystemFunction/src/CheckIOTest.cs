/*
 * Shows a persistent warning while any bit port is in test mode. Launch looks up the port manager
 * and hooks the application's main timer. On each tick the handler scans input ports, then output
 * ports, and through ChangeStateInMsg raises the warning at the first port in test or clears it
 * when none is. IsShowStateIn remembers whether the warning is up, so it is raised and cleared
 * only once per episode. Settings are loaded from persistence in the constructor and written when
 * Save is set to true.
 */
using System;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.MotionControl;
using System.Windows.Forms;

namespace SystemFunction
{
    public class CheckIOTest: ISerializableObject
    {
        private const string MsgID = "CheckIOTestIsTrue";
        /// <summary>
        /// Static, so the ticks of every instance are serialized against each other.
        /// </summary>
        private static object locker = new object();
        private BitPortManager bitPortM;
        public CheckIOTest(string name)
        {
            Name = name;
            // Assigning true runs the Load setter during construction, so persisted values such as
            // AutoShowTestIO replace the field defaults.
            Load = true;
        }

        public void Launch()
        {
            // The manager is fetched only while bitPortM is null. If it is not registered yet,
            // every tick returns early until Launch is called again.
            if (bitPortM == null)
            {
                object manager;
                if (Phoenix.TryGetObject("#BitPortManager", out manager))
                {
                    bitPortM = manager as BitPortManager;
                }
            }
            Runtime.Instance.Application.MajorTimer.Tick += CheckIOTest_Tick;
            // Runtime disposal is used to detach the tick handler.
            Runtime.Instance.Disposed += Instance_Disposed;
        }

        private void CheckIOTest_Tick(object sender, EventArgs e)
        {
            lock (locker)
            {
                if (bitPortM == null || !AutoShowTestIO)
                {
                    return;
                }
                // Inputs are checked before outputs, and the scan stops at the first port in test
                // mode.
                foreach (var inPort in bitPortM.InBitPorts)
                {
                    if (inPort.Value.Test.Value)//任意一个端口是TEST模式
                    {
                        ChangeStateInMsg(true);
                        return;
                    }
                }
                foreach (var outPort in bitPortM.OutBitPorts)
                {
                    if (outPort.Value.Test.Value)//任意一个端口是TEST模式
                    {
                        ChangeStateInMsg(true);
                        return;
                    }
                }
                // Reached only when no port is in test; this clears a warning that is shown and
                // otherwise does nothing.
                ChangeStateInMsg(false);
            }
        }
        private void Instance_Disposed(object sender, EventArgs e)
        {
            Runtime.Instance.Application.MajorTimer.Tick -= CheckIOTest_Tick;
        }


        private bool autoShowTestIO = true;
        /// <summary>
        /// 自动显示测试IO端口状态
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:SystemFunction.AutoShowTestIO, 是否显示测试端口常驻提醒}")]
        [Attr("Desc", "${LS:SystemFunction.DescAutoShowTestIO, 当端口执行测试时，显示测试端口常驻提醒。}")]
        [Attr("Tag", "Manufacturer")]
        public bool AutoShowTestIO { get { return autoShowTestIO; }
            set
            {
                autoShowTestIO = value;
                // Turning the option off clears a warning already shown, because from then on the
                // tick handler returns early and would never clear it.
                if (!autoShowTestIO&&IsShowStateIn)
                {
                    ChangeStateInMsg(false);
                }
           } }
        public bool Load
        {
            set
            {
                if (value == false)
                    return;
                // Only true loads; false is ignored. Save below follows the same rule.
                var objContext = SerializationContext.GetContext(this);
                objContext.Deserialize(PresistenceService.Load(this));
            }
        }

        public bool Save
        {
            set
            {
                if (value == false)
                    return;
                var objContext = SerializationContext.GetContext(this);
                PresistenceService.Save(this, objContext.Serialize());
            }
        }

        public string Name { get; set; }

        private bool IsShowStateIn = false;
        private void ChangeStateInMsg(bool isShow)
        {
            if (isShow)
            {
                // This guard keeps StateIn from being logged again on every tick while ports stay
                // in test.
                if (IsShowStateIn)
                {
                    return;
                }
                Log.StateIn("Warning", MsgID, Localizer.LS("SystemFunction.CurrentExistsTestIO", "当前存在被测试的端口，请注意..."));
                IsShowStateIn = true;
            }
            else
            {
                if (IsShowStateIn)
                {
                    // The clearing message is logged as Information, unlike the Warning used when
                    // raising.
                    Log.StateOut("Information", MsgID, Localizer.LS("SystemFunction.ExitCurrentExistsTestIO", "退出测试端口检测报警。"));
                    IsShowStateIn = false;
                }
            }
        }
    }
}

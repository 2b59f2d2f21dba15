/*
 * RTMCC is the managed side of the MCC kernel. Every operation fills a request struct, names the
 * command and the object (name + ".RTMCC") in its header, passes its address to DeviceIoControl,
 * and reads any result from the same struct when the output size is nonzero. Configure must run
 * first to obtain the switch area, the per-axis areas and the feedback fifo. Settings travel as
 * text through ReadSetting, which LayerParams and SetDrillTap build on; its length limit comes
 * from the size of the request's fixed text buffer, found by reflection. Shunt and SPA are created
 * in the constructor with a reference back to this object, and SetSpaConfigure gives SPA its fifo.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;
using Device;
using EncryptAndDecrypt;


namespace Bravevia.MotionControl {
    /// <summary>
    /// MCC与LMC,CMC,IOMC之间的通信接口类
    /// </summary>
    public class RTMCC {
        /// <summary>
        /// Computed once, when the type is initialised, as element count times element size of the
        /// LuaString fixed buffer; for example, a fixed buffer of 256 bytes gives 256.
        /// </summary>
        private static readonly int luaStringSize = GetLuaStringSize();

        /// <summary>
        /// Sent in every request header so the device routes the command to this MCC object.
        /// </summary>
        readonly string fnapName;

        internal readonly RTCNC Owner;

        /// <summary>
        /// Optional sink for errors from ReadSetting; when it is null, those messages are dropped.
        /// </summary>
        public Action<string> WriteMessage;

        public ShuntAdjust Shunt { get; set; }

        public SpeedPowerAdjust SPA { get; set; }

        public SWMCC SW { get; private set; }

        public SWMCCAxis[] SWAxes { get; private set; }

        public unsafe RingBufferEx* FeedbackFifo { get; private set; }

        public RTMCC(RTCNC cnc, string name)
        {
            Owner = cnc;
            // A name of "Cnc1", for example, becomes "Cnc1.RTMCC".
            fnapName = name + ".RTMCC";
            Shunt = new ShuntAdjust(this);
            SPA = new SpeedPowerAdjust(this);
        }

        /// <summary>
        /// Builds the MCC kernel for the machine and maps its switch area, one area per axis and
        /// the feedback fifo.
        /// </summary>
        public unsafe void Configure(Device.MCCKInfo info)
        {
            // The controller and axis counts from info are what the device uses to size the areas
            // it returns.
            FNAP_MCC_CONFIGURE fnap = new FNAP_MCC_CONFIGURE
            {
                NumOfController = info.NumOfController,
                NumOfAxis = info.NumOfAxis
            };
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_MCC_CONFIGURE), sizeof(FNAP_MCC_CONFIGURE), fnapName, "FnapConfigure");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            // A null SW in the reply means the device did not build the kernel; the exception
            // leaves SW, SWAxes and FeedbackFifo as they were.
            if (fnap.SW == null)
            {
                throw new InvalidOperationException("MCC配置失败");
            }
            SW = new SWMCC(this, fnap.SW);
            // The axis count is read back from the native area, not taken from info, so the
            // wrappers match what the device actually allocated.
            SWAxes = new SWMCCAxis[SW.NumOfAxis];
            for (int i = 0; i < SWAxes.Length; i++)
            {
                // Each wrapper gets its own index and fnap.Axes offset by i.
                SWAxes[i] = new SWMCCAxis(this, i, fnap.Axes + i);
            }
            FeedbackFifo = fnap.FeedbackFifo;
        }

        /// <summary>
        /// Each read makes a device round trip through GetFeedBackSN; no value is cached.
        /// </summary>
        public uint FeedBackSN => GetFeedBackSN();

        public IntPtr PLCAxisGroup { get; set; }

        public string LayerParams
        {
            set
            {
                // A null value is ignored. Otherwise it is wrapped, for example "A=1" becomes
                // "Mcc={LayerParams={A=1}}". The bool result is discarded, so failure is visible
                // only through WriteMessage.
                if (value != null)
                {
                    string code = "Mcc={LayerParams={" + value + "}}";
                    bool ret = ReadSetting(code);
                }
            }
        }
        public unsafe void SetSpaConfigure()
        {
            FNAP_SPA_CONFIGURE fnap = new FNAP_SPA_CONFIGURE();
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_SPA_CONFIGURE), sizeof(FNAP_SPA_CONFIGURE), fnapName, "FnapSpaConfigure");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            // SPA receives its fifo only through this call.
            SPA.UpFifo = fnap.UpFifo;
        }

        public unsafe void ConfigureDAE(List<DoubleAxesGroup> groupList)
        {
            FNAP_DAE_CONFIGURE fnap = new FNAP_DAE_CONFIGURE();
            fnap.GroupCount = groupList.Count;
            // Pinning keeps the copied array from moving during the copy. Count *
            // sizeof(DoubleAxesGroup) bytes go into the fixed Groups buffer, so the caller must
            // keep the list within that buffer's capacity.
            GCHandle gch = GCHandle.Alloc(groupList.ToArray(), GCHandleType.Pinned);
            NativeMethods.CopyMemory(new IntPtr(&fnap.Groups[0]), gch.AddrOfPinnedObject(), fnap.GroupCount * sizeof(DoubleAxesGroup));

            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_DAE_CONFIGURE), sizeof(FNAP_DAE_CONFIGURE), fnapName, "FnapConfigureDAE");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            // Released only after the device call, once the data has already been copied into
            // fnap.
            gch.Free();
        }

        public unsafe double GetDoubleAxesError(int groupIndex)
        {
            FNAP_DAE_GET_ERROR fnap = new FNAP_DAE_GET_ERROR();
            fnap.GroupIndex = groupIndex;
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_DAE_GET_ERROR), sizeof(FNAP_DAE_GET_ERROR), fnapName, "FnapGetDoubleAxesError");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            // Reads the error for one group, indexed as in the list last passed to ConfigureDAE.
            return fnap.DoubleAxesError;
        }

        public unsafe void EnterEstop(int index)
        {
            FNAP_ESTOP_DATAFP fnap = new FNAP_ESTOP_DATAFP()
            {
                Index = index
            };
            // Output size 0: no result comes back; LeaveEstop below uses the same struct with
            // another command name.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_ESTOP_DATAFP), 0, fnapName, "EnterEstop");
            Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        public unsafe void LeaveEstop(int index)
        {
            FNAP_ESTOP_DATAFP fnap = new FNAP_ESTOP_DATAFP()
            {
                Index = index
            };
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_ESTOP_DATAFP), 0, fnapName, "LeaveEstop");
            Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        public unsafe double GetRevCompensate(int index, double phyPosition)
        {
            FNAP__REV_COMPENSATE_DATAFP fnap = new FNAP__REV_COMPENSATE_DATAFP()
            {
                Index = index,
                PhysicalPosition = phyPosition
            };
            // Sends only the physical position; the compensated value comes back in RevPosition.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP__REV_COMPENSATE_DATAFP), sizeof(FNAP__REV_COMPENSATE_DATAFP), fnapName, "GetRevALECompensate");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.RevPosition;
        }

        public unsafe double GetRelativeRevCompensate(int index, double phyPosition, double bevelPostiotn)
        {
            FNAP__REV_COMPENSATE_DATAFP fnap = new FNAP__REV_COMPENSATE_DATAFP()
            {
                Index = index,
                PhysicalPosition = phyPosition,
                BevelPosition = bevelPostiotn
            };

            // Same struct as GetRevCompensate, with BevelPosition also filled, sent under a
            // different command name.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP__REV_COMPENSATE_DATAFP), sizeof(FNAP__REV_COMPENSATE_DATAFP), fnapName, "GetRevVerticalCompensate");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.RevPosition;
        }

        public unsafe void OnReconnect()
        {
            FNAP_HEADER fnap;
            // A bare header with no payload is enough for this command.
            FNAP_HEADER.Initialize(out fnap, sizeof(FNAP_HEADER), 0, fnapName, "OnReconnect");
            Owner.Owner.DeviceIoControl(&fnap);
        }

        /// <summary>
        /// 设置轴的参考位。
        /// </summary>
        /// <param name="value">第一个参考位</param>
        public unsafe void SetReference(int index, bool value)
        {
            FNAP_REFERENCE_DATAFP fnap = new FNAP_REFERENCE_DATAFP()
            {
                Index = index,
                Value = value
            };
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_REFERENCE_DATAFP), 0, fnapName, "SetReference");
            Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        /// <summary>
        /// 修改轴Feedback
        /// </summary>
        /// <param name="index">轴索引</param>
        /// <param name="value">轴Feedback脉冲值</param>
        public unsafe bool SetFeedBackPulse(int index, long value)
        {
            FNAP_MCCK_FEED_BACK_PULSE fnap = new FNAP_MCCK_FEED_BACK_PULSE()
            {
                Index = index,
                Value = value
            };

            // Output size 0 means the device writes nothing back, so the method returns true
            // regardless of the outcome.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_MCCK_FEED_BACK_PULSE), 0, fnapName, "SetFeedBackPulse");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return true;
        }

        public unsafe bool SetPosition(int index, double value, bool revComp)
        {
            FNAP_POSITION_DATAFP fnap = new FNAP_POSITION_DATAFP()
            {
                Index = index,
                Value = value,
                RevComp = revComp
            };

            // SetPosition and SetRawPosition send an identical struct; only the command name
            // differs, and the device applies the distinction the summary describes.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_POSITION_DATAFP), sizeof(FNAP_POSITION_DATAFP), fnapName, "SetPosition");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.Ret;
        }

        /// <summary>
        /// 立即修改坐标值，不做ToPlan/计算 反向间隙等。 
        /// </summary>
        /// <param name="index">轴索引</param>
        /// <param name="revComp">是否考虑反向间隙</param>
        public unsafe bool SetRawPosition(int index, double value, bool revComp)
        {
            FNAP_POSITION_DATAFP fnap = new FNAP_POSITION_DATAFP()
            {
                Index = index,
                Value = value,
                RevComp = revComp
            };

            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_POSITION_DATAFP), sizeof(FNAP_POSITION_DATAFP), fnapName, "SetRawPosition");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.Ret;
        }

        /// <param name="value">
        ///  	0 AxesStatusUnknown
        /// 	1 AxesStatusLocate 定位状态
        /// 	2 AxesStatusContour 轮廓状态
        /// 	3 AxesStatusHome 回零（运行）状态
        /// 	4 AxesStatusManual JOG/ 手轮状态
        /// 	5 AxesStatusRunHome 单档回零完成状态
        /// 	6 AxesStatusWaitHome PLC 进入BAS后，该状态转化为 AxesStatusWaitStart
        /// 	7 AxesStatusWaitStart 等轴自己准备好状态
        /// 	8 AxesStatusIdle 闲置状态
        /// 	9 AxesStatusInterpolate 插补状态
        /// 	10 AxesStatusBrake 刹车状态
        /// 	11 AxesStatusLock 锁机状态
        /// 	12 AxesStatusCtrlWord 使能控制字状态
        /// 	13 AxesStatusAbsWait 绝对值等待状态
        /// </param>
        public unsafe void SetPLCAxisStatus(int index, int value, bool force)
        {
            // The status code is carried in the Type field; force is passed to the device
            // unchanged.
            FNAP_PLC_AX_STATUS_DATAFP fnap = new FNAP_PLC_AX_STATUS_DATAFP()
            {
                Index = index,
                Type = value,
                Force = force
            };
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_PLC_AX_STATUS_DATAFP), 0, fnapName, "SetPLCAxisStatus");
            Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        private unsafe uint GetFeedBackSN()
        {
            FNAP_MCCK_FEEED_BACK_SN fnap = new FNAP_MCCK_FEEED_BACK_SN();
            // A full-size output lets the device write Value back into fnap.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_MCCK_FEEED_BACK_SN), sizeof(FNAP_MCCK_FEEED_BACK_SN), fnapName, "FnapGetFeedBackSN");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.Value;
        }

        public unsafe int GetLockTime(int index)
        {
            FNAP_MCCK_LOCK_TIME fnap = new FNAP_MCCK_LOCK_TIME() {
                Index=index
            };

            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_MCCK_LOCK_TIME), sizeof(FNAP_MCCK_LOCK_TIME), fnapName, "FnapGetLockTime");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.Value;
        }

        /// <summary>
        /// set the count of CFifoCount,set to zero if the count of CFifo is less than the param
        /// </summary>
        public unsafe void SetFifoLimit(int count)
        {
            // Output size 0: the new limit is sent and nothing is returned.
            FNAP_MCCK_FIFO_COUNT fnap = new FNAP_MCCK_FIFO_COUNT() {
                CFifoCount =count
            };

            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_MCCK_FIFO_COUNT), 0, fnapName, "FnapSetFifoLimit");
            Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        public unsafe void SetShuntEnable(int srcIndex, bool enable)
        {
            FNAP_SHUNT_ENABLE fnap = new FNAP_SHUNT_ENABLE() {
                SrcIndex=srcIndex,
                Enable=enable
            };

            // srcIndex selects which shunt source the enable flag applies to.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_SHUNT_ENABLE), 0, fnapName, "FnapSetShuntEnable");
            Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        public unsafe void SetSpaEnable(bool enable)
        {
            FNAP_SPA_ENABLE fnap = new FNAP_SPA_ENABLE() {
                Enable=enable
            };

            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_SPA_ENABLE), 0, fnapName, "FnapSetSpaEnable");
            Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        public unsafe void SetPLCAxisIndex()
        {
            FNAP_CNC_VOID fnap = new FNAP_CNC_VOID();
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_CNC_VOID), 0, fnapName, "FnapSetPLCAxisIndex");
            Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        /// <summary>
        /// Sends one setting string to the device and reports failure text through WriteMessage.
        /// </summary>
        public unsafe bool ReadSetting(string code)
        {
            FNAP_SETTING_DATA fnap= new FNAP_SETTING_DATA();
            // The limit uses >= so at least one byte of the zero-initialised buffer stays zero
            // after the copy and ends the string: with a 256-byte buffer, 255 bytes pass and 256
            // are rejected.
            byte[] tempBuf = System.Text.Encoding.UTF8.GetBytes(code);
            if (tempBuf.Length >= luaStringSize)
            {
                if (WriteMessage != null)
                {
                    WriteMessage.Invoke("Setting code is too long.");
                }
                return false;
            }
            Marshal.Copy(tempBuf, 0, new IntPtr(fnap.LuaString), tempBuf.Length);
            int size = sizeof(FNAP_SETTING_DATA);
            FNAP_HEADER.Initialize(out fnap.Header, size, size, fnapName, "FnapReadSetting");
            Owner.Owner.DeviceIoControl(&fnap.Header);

            // ErrorBuf is decoded as ANSI text only when Ret is false; a success yields an empty
            // string.
            string msg = fnap.Ret ? string.Empty : Marshal.PtrToStringAnsi(new IntPtr(fnap.ErrorBuf));

            if (!fnap.Ret && WriteMessage != null)
            {
                WriteMessage.Invoke(msg);
            }

            return fnap.Ret;
        }

        public void ResetEncodeApos(int[] axes, int length) { }

        private static int GetLuaStringSize()
        {
            // The field name "LuaString" must match the struct; FixedBufferAttribute is what the
            // C# compiler attaches to a fixed-size buffer field, giving its element type and
            // length.
            FixedBufferAttribute attr = typeof(FNAP_SETTING_DATA).GetField("LuaString").GetCustomAttribute<FixedBufferAttribute>();
            return attr.Length * Marshal.SizeOf(attr.ElementType);
        }


        /// <summary>
        /// perform the drill-tap instruction
        /// </summary>
        /// <param name="sIndex">the index of main-axis,to find the owner-layer</param>
        /// <param name="zIndex">the index of tap-axis,to find the owner-layer</param>
        /// <param name="ratio">compensate ratio of tap</param>
        /// <param name="enable">on/off drill-tap</param>
        public void SetDrillTap(int sIndex, int zIndex, double ratio, bool enable)
        {
            // The doubled braces produce literal braces from string.Format. ratio is formatted
            // with the invariant culture, so the decimal separator is always a dot.
            // The result of ReadSetting is ignored.
            ReadSetting(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Mcc={{SIndex = {0}; ZIndex = {1}; DrillTapRatio = {2}; DrillTapEnable = {3}}}", sIndex, zIndex, ratio, enable ? "true" : "false"));
        }
    }
}

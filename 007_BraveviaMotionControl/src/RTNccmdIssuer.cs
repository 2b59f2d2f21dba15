/*
 * Drives one NC command issuer channel through device I/O requests and exposes the channel's
 * shared switch area. Right after construction there is no shared area, so IsActive, ChannelId and
 * State fall back to the base class until Configure maps the channel; after that they read the
 * NccmdIssuer_SW block through SW. Each control method fills a local request struct, stamps its
 * header with the issuer name and a request name, and sends it through the owner's owner. Where
 * the header is given an output size, the method reads its result back from the same struct.
 */
namespace Bravevia.MotionControl
{
    public class RTNccmdIssuer : CIssuer
    {
        #region Base Property
        /// <summary>
        /// 通道是否激活
        /// </summary>
        public override bool IsActive
        {
            get
            {
                // Before Configure runs, SW is null and the base value is used; once Configure has
                // run, the shared area is the only source.
                if (SW == null) return base.IsActive;
                return SW.IsActive;
            }
        }
        /// <summary>
        /// 读取通道ID
        /// </summary>
        public override int ChannelId
        {
            get
            {
                if (SW == null) return base.ChannelId;
                return SW.ChannelId;

            }
        }
        /// <summary>
        ///  获取通道状态
        /// </summary>
        public override unsafe int State
        {
            get
            {
                if (SW != null)
                {
                    // NccmdIssuerState is a pointer stored in the shared area, so each read
                    // dereferences it and sees the value current at that moment.
                    return *SW.NccmdIssuerState;
                }

                return base.State;
            }
        }

        /// <summary>
        /// These three pointers are copied from SW once in Configure. They are null before that,
        /// and they keep the addresses read at that time even if the pointer fields in the shared
        /// area change later.
        /// </summary>
        public unsafe double* ConditionEndPos { get; private set; }
        public unsafe bool* PortSign { get; private set; }
        public unsafe RingBufferEx* DownFifo { get; private set; }
        public SWNccmd SW { get; private set; }
        public SWNccmdAxis[] SWAxes { get; private set; }

        /// <summary>Binds the issuer to a channel and maps its switch areas.</summary>
        internal unsafe void Configure(int channelId, int numOfAxis)
        {
            // The request carries the byte sizes of the channel struct and the per-axis struct, so
            // the other side can size one NccmdIssuer_SW block plus numOfAxis NccmdIssuer_Axis
            // entries.
            FNAP_ISSUER_CONFIGURE fnap = FNAP_ISSUER_CONFIGURE.Send(Owner.Owner, FnapName, channelId, numOfAxis, sizeof(NccmdIssuer_SW), sizeof(NccmdIssuer_Axis));
            AxisCount = numOfAxis;
            UpFifo = fnap.UpFifo;
            SW = new SWNccmd((NccmdIssuer_SW*)fnap.SW);
            SWAxes = new SWNccmdAxis[numOfAxis];
            for (int i = 0; i < numOfAxis; i++)
            {
                // The cast to NccmdIssuer_Axis* happens before adding i, so each step advances by
                // one axis struct and entry i wraps the i-th block; with numOfAxis 0 the array is
                // empty.
                SWAxes[i] = new SWNccmdAxis((NccmdIssuer_Axis*)fnap.Axes + i);
            }
            ConditionEndPos = SW.ConditionEndPos;
            PortSign = SW.PortSign;
            DownFifo = SW.DownFifo;
        }
        #endregion

        #region Public Method
        public RTNccmdIssuer(RTCNC cnc, string name)
        {
            FnapName = name;
            Owner = cnc;
            // AxisCount stays 0 and SW stays null until Configure is called.
            AxisCount = 0;
        }
        #endregion

        /**************************发送命令的相关操作函数*************************/
        #region Operater
        private unsafe bool SetState(STATE state, PauseReason pauseReason = PauseReason.Pause)
        {
            FNAP_NCCMDISSUER_CTRLSTATE ctrlstate = new FNAP_NCCMDISSUER_CTRLSTATE {
                State = (int)state,
                PauseReason = (int)pauseReason,
                Ret = false
            };
            // Input and output sizes are both the full struct, so Ret can be returned in it; Ret
            // starts false, so a request that writes nothing back reports failure.
            FNAP_HEADER.Initialize(out ctrlstate.Header, sizeof(FNAP_NCCMDISSUER_CTRLSTATE), sizeof(FNAP_NCCMDISSUER_CTRLSTATE), FnapName, "FnapSetState");
            // 发送IO控制请求
            Owner.Owner.DeviceIoControl(&ctrlstate.Header);
            // ctrlstate is a local, so its address stays put during the call without a fixed
            // block, and Ret is read from that same local afterwards.
            return ctrlstate.Ret;
        }

        /**************************操作接口*************************/
        /// <summary>
        /// 运行
        /// </summary>
        /// <returns>切换状态是否成功</returns>
        public bool Run()
        {
            // Run, Stop and Abort always pass PauseReason.Pause; only Pause forwards a reason
            // chosen by the caller.
            return SetState(STATE.RUN, PauseReason.Pause);
        }
        /// <summary>
        /// 暂停
        /// </summary>
        /// <returns>切换状态是否成功</returns>
        public bool Pause(PauseReason pauseReason = PauseReason.Pause)
        {
            return SetState(STATE.PAUSE, pauseReason);
        }
        /// <summary>
        /// 停止
        /// </summary>
        /// <returns>切换状态是否成功</returns>
        public bool Stop()
        {
            return SetState(STATE.STOP, PauseReason.Pause);
        }

        /// <summary>
        /// 终止
        /// </summary>
        /// <returns>切换状态是否成功</returns>
        public bool Abort()
        {
            return SetState(STATE.ABORT, PauseReason.Pause);
        }

        public unsafe void SetHWGearState(bool isEnterHWGear)
        {
            FNAP_NCCMDISSUER_ISENTERHWGEAR ishwGear = new FNAP_NCCMDISSUER_ISENTERHWGEAR {
                IsEnterHWGear = isEnterHWGear
            };
            // The output size is 0, so nothing is read back and the caller gets no result.
            FNAP_HEADER.Initialize(out ishwGear.Header, sizeof(FNAP_NCCMDISSUER_ISENTERHWGEAR), 0, FnapName, "FnapSetHWGearState");
            Owner.Owner.DeviceIoControl(&ishwGear.Header);
        }

        public unsafe bool SetG00Frp(double G00frp)
        {
            FNAP_NCCMDISSUER_FRP g00Struct = new FNAP_NCCMDISSUER_FRP
            {
                Frp = G00frp
            };
            // Same layout as SetGXXFrp, and only the request name differs; the result is Ret from
            // the local struct, which stays false if it is not written.
            FNAP_HEADER.Initialize(out g00Struct.Header, sizeof(FNAP_NCCMDISSUER_FRP), sizeof(FNAP_NCCMDISSUER_FRP), FnapName, "FnapSetG00Frp");
            Owner.Owner.DeviceIoControl(&g00Struct.Header);
            return g00Struct.Ret;
        }

        public unsafe bool SetGXXFrp(double gxxFrp)
        {
            FNAP_NCCMDISSUER_FRP gXXStruct = new FNAP_NCCMDISSUER_FRP
            {
                Frp = gxxFrp
            };
            FNAP_HEADER.Initialize(out gXXStruct.Header, sizeof(FNAP_NCCMDISSUER_FRP), sizeof(FNAP_NCCMDISSUER_FRP), FnapName, "FnapSetGXXFrp");
            Owner.Owner.DeviceIoControl(&gXXStruct.Header);
            return gXXStruct.Ret;
        }

        public unsafe void SetG00Frp100(bool isG00Frp100)
        {
            FNAP_NCCMDISSUER_G00FRP100 g00Frp100 = new FNAP_NCCMDISSUER_G00FRP100 {
                IsG00Frp100 = isG00Frp100
            };
            FNAP_HEADER.Initialize(out g00Frp100.Header, sizeof(FNAP_NCCMDISSUER_G00FRP100), 0, FnapName, "FnapSetG00Frp100");
            Owner.Owner.DeviceIoControl(&g00Frp100.Header);
        }

        public unsafe void SetSingleFlag(int Flag)
        {
            FNAP_NCCMDISSUER_SINGLEFLAG flag = new FNAP_NCCMDISSUER_SINGLEFLAG {
                Flag = Flag
            };
            // Flag is forwarded unchanged, and with an output size of 0 there is no confirmation.
            FNAP_HEADER.Initialize(out flag.Header, sizeof(FNAP_NCCMDISSUER_SINGLEFLAG), 0, FnapName, "FnapSetSingleFlag");
            Owner.Owner.DeviceIoControl(&flag.Header);
        }

        /// <summary>
        /// 解释器诊断
        /// </summary>
        /// <returns></returns>
        public unsafe NCCMD_DSC Diagnosis()
        {
            FNAP_NCCMDISSUER_STATE_DESC stateDesc = new FNAP_NCCMDISSUER_STATE_DESC();
            // Unlike the setters, no request field is filled in; the struct is sent empty and read
            // back whole.
            FNAP_HEADER.Initialize(out stateDesc.Header, sizeof(FNAP_NCCMDISSUER_STATE_DESC),
                sizeof(FNAP_NCCMDISSUER_STATE_DESC), FnapName, "FnapDiagnosis");
            Owner.Owner.DeviceIoControl(&stateDesc.Header);
            // If the source fields hold fractions, the int casts drop them toward zero before the
            // values widen back to double, e.g. 99.7 becomes 99.
            return new NCCMD_DSC
            {
                State = stateDesc.State,
                PECtrCmd = stateDesc.PECtrCmd,
                WriteNotify = stateDesc.WriteNotify,
                ReadNotify = stateDesc.ReadNotify,
                UpFifoFreeCount = stateDesc.UpFifoFreeCount,
                UpFifoCount = stateDesc.UpFifoCount,
                DownFifoFreeCount = stateDesc.DownFifoFreeCount,
                DownFifoCount = stateDesc.DownFifoCount,
                IsMccActive = stateDesc.IsMccActive,
                CurFrp = (int)stateDesc.CurFrp,
                UserG00Frp = (int)stateDesc.UserG00Frp,
                UserGXXFrp = (int)stateDesc.UserGXXFrp
            };
        }
        #endregion
    }
}

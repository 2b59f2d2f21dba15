/*
 * Sets up hardware position latching for each axis and collects the positions the controller
 * reports. Each axis cycles through its Axes entry. Enter validates and encodes ports on the
 * application thread and sets LATCH_WRITING, and Update then sends the setup packet and moves to
 * LATCH_READING. Dispatch appends reported positions to the axis lists, and ReadPos returns and
 * empties them. Leave sets LATCH_LEAVE; Update then sends the release packet, goes back to
 * LATCH_NONE and stamps LeaveTimems, so Enter is refused for 50 ms. latchScene per axis picks the
 * single-port (LatchPos) or multi-port (LatchPosEx) format.
 */
namespace Bravevia.MotionControl
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading;

    public class Latch : IControllerApp
    {
        private const int COUNTOF_LOCK_POS = 1000;
        /// <summary>
        /// Sub codes sent in byte 2 of the single-port and multi-port packets, and matched again by
        /// Dispatch.
        /// </summary>
        private const byte SUB_PNN = 0x11;
        private const byte SUB_PNN1 = 0x42;
        /// <summary>
        /// Mode of each axis, set by the Enter overload that was used. It selects the packet layout
        /// in Update and LeaveCallBack, and which ReadPos overload the axis accepts.
        /// </summary>
        private LatchScene[] latchScene;
        /// <summary>
        /// Hardware value of the enable port, read again on each EnterCallBack.
        /// </summary>
        private bool latchEnable;
        /// <summary>
        /// One entry per controller axis, holding its step, encoded enable and latch port bytes,
        /// type words, collected positions and last leave time.
        /// </summary>
        private LatchAxisConfig[] Axes;
        /// <summary>
        /// Set by SetEnablePort, or by the first Enter when it is still null.
        /// </summary>
        private BitPort enablePort;
        /// <summary>
        /// Ports used in multi-port mode, unique by latchNO, so Dispatch can turn a reported latch
        /// number back into a port name.
        /// </summary>
        private List<BitPort> latchPortList;
        private Controller owner;

        /// <summary>
        /// LeaveTimems starts at the current tick, so an Enter within 50 ms of construction is
        /// refused.
        /// </summary>
        public Latch(Controller controller)
        {
            this.AppName = "Latch";
            this.owner = controller;
            this.Axes = new LatchAxisConfig[controller.NumofAxis];
            this.latchScene = new LatchScene[this.Axes.Length];
            for (int i = 0; i < this.Axes.Length; i++)
            {
                this.Axes[i].LeaveTimems = GetTickCount();
                this.Axes[i].LatchPosList = new List<LatchPos>();
                this.Axes[i].LatchPosExList = new List<LatchPosEx>();
            }
            this.latchPortList = new List<BitPort>();
        }

        /// <summary>
        /// Single-port mode: one input port latches this axis. The scene is recorded on the
        /// application thread and kept only if the axis is accepted.
        /// </summary>
        public void Enter(int axisIndex, string latchPort, LatchType type)
        {
            if (this.Axes.Length == 0)
            {
                throw new ArgumentException("当前控制器轴数量错误，无法执行锁存功能！");
            }
            if ((axisIndex < 0) || (axisIndex >= this.Axes.Length))
            {
                throw new ArgumentException("锁存功能Enter失败，轴索引设置错误!");
            }
            if (!Enum.IsDefined(typeof(LatchType), type))
            {
                throw new ArgumentException("锁存功能Enter失败,错误的锁存类型!");
            }
            // Without a configured enable port, SY00 is used with Emulate set to true.
            if (this.enablePort == null)
            {
                this.enablePort = this.owner.GetBitPort("SY00");
                this.enablePort.Emulate = true;
            }
            // The single port goes into one-element arrays, so EnterCallBack handles both
            // overloads the same way.
            LatchParaMeters pramaters = new LatchParaMeters {
                LatchPort = new BitPort[1],
                Type = new LatchType[1],
                AxisIndex = axisIndex
            };
            pramaters.LatchPort[0] = this.owner.GetBitPort(latchPort);
            pramaters.Type[0] = type;
            pramaters.StepException = null;
            // Send blocks until the delegate finishes, so the exception fields can be read right
            // after it; StepException is thrown before ArgException.
            this.owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(delegate (object o) {
                LatchScene previousScene = this.latchScene[axisIndex];
                this.latchScene[axisIndex] = LatchScene.LATCH_MULTIAXIS_SINGLEPORT;
                this.EnterCallBack(o);
                if ((pramaters.StepException != null) || (pramaters.ArgException != null))
                {
                    this.latchScene[axisIndex] = previousScene;
                }
            }), pramaters);
            if (pramaters.StepException != null)
            {
                throw pramaters.StepException;
            }
            if (pramaters.ArgException != null)
            {
                throw pramaters.ArgException;
            }
        }

        /// <summary>
        /// Multi-port mode: several ports latch one axis, each with its own edge type. As in the
        /// single-port overload, the scene is written only if the axis is accepted.
        /// </summary>
        public void Enter(int axisIndex, AxisLatchInfo[] axisLatchInfo)
        {
            if (this.Axes.Length == 0)
            {
                throw new ArgumentException("当前控制器轴数量错误，无法执行锁存功能！");
            }
            if ((axisIndex < 0) || (axisIndex >= this.Axes.Length))
            {
                throw new ArgumentException("锁存功能Enter失败，轴索引设置错误!");
            }
            if (this.enablePort == null)
            {
                this.enablePort = this.owner.GetBitPort("SY00");
                this.enablePort.Emulate = true;
            }
            // Every type is validated before any port name is looked up.
            int portCount = axisLatchInfo.Length;
            for (int i = 0; i < portCount; i++)
            {
                if (!Enum.IsDefined(typeof(LatchType), axisLatchInfo[i].Type))
                {
                    throw new ArgumentException("锁存功能Enter失败,错误的锁存类型!");
                }
            }
            LatchParaMeters pramaters = new LatchParaMeters {
                AxisIndex = axisIndex,
                LatchPort = new BitPort[portCount],
                Type = new LatchType[portCount]
            };
            // Port names are turned into BitPort objects on the calling thread; only the checks
            // and state changes run on the application thread.
            for (int j = 0; j < portCount; j++)
            {
                pramaters.LatchPort[j] = this.owner.GetBitPort(axisLatchInfo[j].LatchPort);
                pramaters.Type[j] = axisLatchInfo[j].Type;
            }
            pramaters.StepException = null;
            this.owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(delegate (object o) {
                LatchScene previousScene = this.latchScene[axisIndex];
                this.latchScene[axisIndex] = LatchScene.LATCH_SINGLEAXIS_MULTIPORT;
                this.EnterCallBack(o);
                if ((pramaters.StepException != null) || (pramaters.ArgException != null))
                {
                    this.latchScene[axisIndex] = previousScene;
                }
            }), pramaters);
            if (pramaters.StepException != null)
            {
                throw pramaters.StepException;
            }
            if (pramaters.ArgException != null)
            {
                throw pramaters.ArgException;
            }
        }

        /// <summary>
        /// The checks run in order (enable port on, latch numbers valid, axis free, 50 ms since
        /// Leave), and the axis entry is not touched until all of them pass. Then the lists are
        /// emptied, the ports are encoded, and Step becomes LATCH_WRITING for Update to send.
        /// </summary>
        private void EnterCallBack(object state)
        {
            byte levelL;
            byte levelH;
            LatchParaMeters s = (LatchParaMeters) state;
            // The enable port must read as on in hardware before anything else is checked.
            this.latchEnable = this.enablePort.GetHardwareValue();
            if (!this.latchEnable)
            {
                s.StepException = new ApplicationException("锁存功能Enter失败，锁存使能端口未打开！");
            }
            else if (this.enablePort == null)
            {
                s.ArgException = new ArgumentException("锁存功能Enter失败，未设置使能端口!");
            }
            else if (this.enablePort.latchNO == -1)
            {
                s.ArgException = new ArgumentException("锁存功能Enter失败，使能端口的latchNO无效!");
            }
            else
            {
                int portCount = s.LatchPort.Length;
                // A single port with latchNO -1 rejects the whole call before any state changes.
                for (int i = 0; i < portCount; i++)
                {
                    if (s.LatchPort[i].latchNO == -1)
                    {
                        s.ArgException = new ArgumentException("锁存功能Enter失败，锁存端口" + i.ToString() + "的latchNO无效!");
                        return;
                    }
                }
                if (this.Axes[s.AxisIndex].Step != LatchStep.LATCH_NONE)
                {
                    s.StepException = new ApplicationException("锁存功能Enter失败，当前轴正在锁存");
                }
                else if ((GetTickCount() - this.Axes[s.AxisIndex].LeaveTimems) < 50)
                {
                    s.StepException = new ApplicationException("锁存功能Enter失败，Leave后经过时间少于50ms");
                }
                else
                {
                    // Positions from an earlier run are dropped so they don't mix with this one.
                    this.Axes[s.AxisIndex].LatchPosList.Clear();
                    this.Axes[s.AxisIndex].LatchPosExList.Clear();
                    try
                    {
                        this.Axes[s.AxisIndex].LatchPort = new byte[portCount];
                        this.Axes[s.AxisIndex].LatchType = new uint[portCount];
                        for (int j = 0; j < portCount; j++)
                        {
                            // For an input port with Polarity true, the two levels swap: levelL is
                            // 1 and levelH is 0. Other port types always use 0 and 1.
                            if (s.LatchPort[j].Type == PortType.IN_BIT_PORT)
                            {
                                levelL = s.LatchPort[j].Polarity ? ((byte) 1) : ((byte) 0);
                                levelH = s.LatchPort[j].Polarity ? ((byte) 0) : ((byte) 1);
                            }
                            else
                            {
                                levelL = 0;
                                levelH = 1;
                            }
                            this.Axes[s.AxisIndex].Type = s.Type[j];
                            // Example: enable latchNO 5 gives 0x85.
                            this.Axes[s.AxisIndex].EnablePort = (byte) (0x80 + this.enablePort.latchNO);
                            if (this.latchScene[s.AxisIndex] == LatchScene.LATCH_MULTIAXIS_SINGLEPORT)
                            {
                                // The level goes in bit 7 of the port byte. Example: latchNO 3 on
                                // an input port with Polarity true gives 0x83 for LATCH_L and 0x03
                                // for LATCH_H.
                                this.Axes[s.AxisIndex].LatchPort[0] = (byte) (((byte) s.LatchPort[0].latchNO) | (((s.Type[0] == LatchType.LATCH_L) ? levelL : levelH) << 7)) ;
                                // LATCH_LH sets this axis's bit, so axis 3 gives 8; other types
                                // store 0.
                                this.Axes[s.AxisIndex].LatchType[0] = ((uint) ((s.Type[0] == LatchType.LATCH_LH) ? (1 << s.AxisIndex) : 0));
                            }
                            else
                            {
                                // An unknown scene returns without setting Step, so Update sends
                                // nothing for this axis.
                                if (this.latchScene[s.AxisIndex] != LatchScene.LATCH_SINGLEAXIS_MULTIPORT)
                                {
                                    return;
                                }
                                // In multi-port mode the port byte holds the bare latch number,
                                // and the level goes in the type: levelL, levelH, or 2 for any
                                // other type.
                                this.Axes[s.AxisIndex].LatchPort[j] = (byte) s.LatchPort[j].latchNO;
                                if (s.Type[j] == LatchType.LATCH_L)
                                {
                                    this.Axes[s.AxisIndex].LatchType[j] = levelL;
                                }
                                else if (s.Type[j] == LatchType.LATCH_H)
                                {
                                    this.Axes[s.AxisIndex].LatchType[j] = levelH;
                                }
                                else
                                {
                                    this.Axes[s.AxisIndex].LatchType[j] = 2;
                                }
                                // Recorded so Dispatch can name this port in the positions it
                                // reports.
                                this.RecordLatchPort(s.LatchPort[j]);
                            }
                        }
                        // Step is set last, so Update only sends a fully built setup.
                        this.Axes[s.AxisIndex].Step = LatchStep.LATCH_WRITING;
                    }
                    catch (Exception exception)
                    {
                        s.StepException = new ApplicationException("锁存功能Enter失败，端口配置错误。" + exception.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Only the index is checked; calling Leave on an idle axis does nothing.
        /// </summary>
        public void Leave(int axisIndex)
        {
            if ((axisIndex < 0) || (axisIndex >= this.Axes.Length))
            {
                throw new ArgumentException("锁存功能Leave失败，轴索引设置错误");
            }
            this.owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(this.LeaveCallBack), new LatchParaMeters { AxisIndex = axisIndex });
        }

        /// <summary>
        /// Single-port release writes the latch port number without its level bit as the enable
        /// byte, so 0x83 becomes 0x03. Multi-port recomputes the enable byte from the current
        /// enable port. An axis in LATCH_NONE is left alone.
        /// </summary>
        private void LeaveCallBack(object state)
        {
            LatchParaMeters s = (LatchParaMeters) state;
            if (this.Axes[s.AxisIndex].Step != LatchStep.LATCH_NONE)
            {
                if (this.latchScene[s.AxisIndex] == LatchScene.LATCH_MULTIAXIS_SINGLEPORT)
                {
                    this.Axes[s.AxisIndex].EnablePort = (byte) (this.Axes[s.AxisIndex].LatchPort[0] & 0x7f);
                }
                else if (this.latchScene[s.AxisIndex] == LatchScene.LATCH_SINGLEAXIS_MULTIPORT)
                {
                    this.Axes[s.AxisIndex].EnablePort = (byte) (0x80 + this.enablePort.latchNO);
                }
                else
                {
                    return;
                }
                this.Axes[s.AxisIndex].Step = LatchStep.LATCH_LEAVE;
            }
        }

        /// <summary>
        /// The scene is checked on the calling thread, and an axis in multi-port mode is rejected
        /// here.
        /// </summary>
        public bool ReadPos(int axisIndex, out List<LatchPos> posList)
        {
            if (this.latchScene[axisIndex] != LatchScene.LATCH_MULTIAXIS_SINGLEPORT)
            {
                throw new ArgumentException("不支持多端口锁存!");
            }
            LatchParaMeters parm = new LatchParaMeters {
                AxisIndex = axisIndex
            };
            this.owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(this.ReadPosCallback), parm);
            posList = parm.ListPos;
            return parm.Result;
        }

        /// <summary>
        /// 读取当前轴已经锁存的信号
        /// </summary>
        private void ReadPosCallback(object state)
        {
            LatchParaMeters s = (LatchParaMeters)state;
            // Copy then clear, so each position is handed out only once.
            s.ListPos = new List<LatchPos>(Axes[s.AxisIndex].LatchPosList);
            Axes[s.AxisIndex].LatchPosList.Clear();
            // Once Leave has been called, or when the axis is not running, collected positions are
            // discarded and false is returned.
            if (Axes[s.AxisIndex].Step == LatchStep.LATCH_LEAVE || Axes[s.AxisIndex].Step == LatchStep.LATCH_NONE)
            {
                //锁存失败
                s.ListPos.Clear();
                s.Result = false;
            }
            else
            {
                s.Result = true;
            }
        }

        /// <summary>
        /// Multi-port counterpart of the overload above; it rejects axes in single-port mode.
        /// </summary>
        public bool ReadPos(int axisIndex, out List<LatchPosEx> posList)
        {
            if (this.latchScene[axisIndex] != LatchScene.LATCH_SINGLEAXIS_MULTIPORT)
            {
                throw new ArgumentException("不支持单端口锁存!");
            }
            LatchParaMeters parm = new LatchParaMeters {
                AxisIndex = axisIndex
            };
            this.owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(this.ReadPosNewCallback), parm);
            posList = parm.ListPosEx;
            return parm.Result;
        }

        /// <summary>
        /// 读取当前轴已经锁存的信号
        /// </summary>
        private void ReadPosNewCallback(object state)
        {
            LatchParaMeters s = (LatchParaMeters)state;
            // Same copy-then-clear handling as ReadPosCallback, applied to the LatchPosEx list.
            s.ListPosEx = new List<LatchPosEx>(Axes[s.AxisIndex].LatchPosExList);
            Axes[s.AxisIndex].LatchPosExList.Clear();
            if (Axes[s.AxisIndex].Step == LatchStep.LATCH_LEAVE || Axes[s.AxisIndex].Step == LatchStep.LATCH_NONE)
            {
                //锁存失败
                s.ListPosEx.Clear();
                s.Result = false;
            }
            else
            {
                s.Result = true;
            }
        }

        /// <summary>
        /// Returns the first three characters of the recorded port's name, or null if no recorded
        /// port has this latch number.
        /// </summary>
        private string GetLatchPortName(int latchNo)
        {
            foreach (BitPort port in this.latchPortList)
            {
                if (port.latchNO == latchNo)
                {
                    return port.Name.Substring(0, 3);
                }
            }
            return null;
        }

        private static uint GetTickCount()
        {
            return (uint) Environment.TickCount;
        }

        /// <summary>
        /// An unknown port, or one with latchNO -1, is rejected on the calling thread before
        /// anything changes.
        /// </summary>
        public void SetEnablePort(string enablePort)
        {
            LatchParaMeters pramaters = new LatchParaMeters {
                EnablePort = this.owner.GetBitPort(enablePort)
            };
            if ((pramaters.EnablePort == null) || (pramaters.EnablePort.latchNO == -1))
            {
                throw new ArgumentException("设置锁存使能端口失败!");
            }
            this.owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(this.SetEnablePortCallBack), pramaters);
        }

        private void SetEnablePortCallBack(object state)
        {
            LatchParaMeters s = (LatchParaMeters) state;
            this.enablePort = s.EnablePort;
            // An input port gets Emulate equal to !Polarity and an output port gets true; other
            // port types are left as they were.
            if (this.enablePort.Type == PortType.IN_BIT_PORT)
            {
                this.enablePort.Emulate = new bool?(!this.enablePort.Polarity);
            }
            else if (this.enablePort.Type == PortType.OUT_BIT_PORT)
            {
                this.enablePort.Emulate = true;
            }
        }

        /// <summary>
        /// Linear search by latchNO; for a repeated number the first recorded port is kept.
        /// </summary>
        private void RecordLatchPort(BitPort bitPort)
        {
            bool portExist = false;
            foreach (BitPort port in this.latchPortList)
            {
                if (bitPort.latchNO == port.latchNO)
                {
                    portExist = true;
                    break;
                }
            }
            if (!portExist)
            {
                this.latchPortList.Add(bitPort);
            }
        }

        /// <summary>
        /// 获取运行状态更新
        /// </summary>
        public void Update()
        {
            // Nothing is sent until an enable port exists.
            if (this.enablePort != null)
            {
                for (int i = 0; i < this.Axes.Length; i++)
                {
                    byte[] buffer;
                    // Skips axes that have never been set up by Enter.
                    if ((this.Axes[i].LatchPort != null) && (this.Axes[i].LatchType != null))
                    {
                        int portCount = this.Axes[i].LatchPort.Length;
                        // A length mismatch ends the whole pass, so later axes wait for the next
                        // call.
                        if (portCount != this.Axes[i].LatchType.Length)
                        {
                            return;
                        }
                        if (this.Axes[i].Step == LatchStep.LATCH_WRITING)
                        {
                            if (this.latchScene[i] == LatchScene.LATCH_MULTIAXIS_SINGLEPORT)
                            {
                                // Single-port mode always sends exactly one port.
                                this.BuildPackage(out buffer, i, 1, LatchScene.LATCH_MULTIAXIS_SINGLEPORT, LatchStep.LATCH_WRITING);
                            }
                            else
                            {
                                this.BuildPackage(out buffer, i, portCount, LatchScene.LATCH_SINGLEAXIS_MULTIPORT, LatchStep.LATCH_WRITING);
                            }
                            // If the write fails, Step stays LATCH_WRITING and the packet is sent
                            // again on the next call.
                            if (this.owner.WriteAppInfo(buffer))
                            {
                                this.Axes[i].Step = LatchStep.LATCH_READING;
                            }
                        }
                        else if (this.Axes[i].Step == LatchStep.LATCH_LEAVE)
                        {
                            if (this.latchScene[i] == LatchScene.LATCH_MULTIAXIS_SINGLEPORT)
                            {
                                this.BuildPackage(out buffer, i, 1, LatchScene.LATCH_MULTIAXIS_SINGLEPORT, LatchStep.LATCH_LEAVE);
                            }
                            else
                            {
                                this.BuildPackage(out buffer, i, portCount, LatchScene.LATCH_SINGLEAXIS_MULTIPORT, LatchStep.LATCH_LEAVE);
                            }
                            // LeaveTimems is stamped only once the release packet has been
                            // written, which starts the 50 ms wait checked by Enter.
                            if (this.owner.WriteAppInfo(buffer))
                            {
                                this.Axes[i].Step = LatchStep.LATCH_NONE;
                                this.Axes[i].LeaveTimems = GetTickCount();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-port packets are a 9-byte array laid out as length, axis, SUB_PNN, enable byte,
        /// port byte and a 32-bit little-endian type word. Multi-port packets are 4 + 2 × ports
        /// bytes long, with a port and type byte pair for each port.
        /// </summary>
        private void BuildPackage(out byte[] package, int axisIndex, int portNum, LatchScene latchScene, LatchStep latchStep)
        {
            if (latchScene == LatchScene.LATCH_MULTIAXIS_SINGLEPORT)
            {
                package = new byte[9];
                if (portNum != 1)
                {
                    return;
                }
                // The length byte counts only the mask bytes the axis count needs: 12 axes gives
                // 7, that is 5 header bytes and a 2-byte mask.
                if (this.Axes.Length <= 8)
                {
                    package[0] = 6;
                }
                else if (this.Axes.Length <= 0x10)
                {
                    package[0] = 7;
                }
                else if (this.Axes.Length <= 0x18)
                {
                    package[0] = 8;
                }
                else
                {
                    package[0] = 9;
                }
                package[1] = (byte) axisIndex;
                package[2] = SUB_PNN;
                package[3] = this.Axes[axisIndex].EnablePort;
                package[4] = this.Axes[axisIndex].LatchPort[0];
                package[5] = (byte) this.Axes[axisIndex].LatchType[0];
                package[6] = (byte) (this.Axes[axisIndex].LatchType[0] >> 8);
                package[7] = (byte) (this.Axes[axisIndex].LatchType[0] >> 0x10);
                package[8] = (byte) (this.Axes[axisIndex].LatchType[0] >> 0x18);
                return;
            }
            package = new byte[4 + (portNum * 2)];
            package[0] = (byte) (4 + (portNum * 2));
            package[1] = (byte) axisIndex;
            package[2] = SUB_PNN1;
            package[3] = this.Axes[axisIndex].EnablePort;
            // Example with 3 ports: 10, axis, 0x42, enable, then port and type for ports 0, 1 and
            // 2.
            for (int i = 0; i < portNum; i++)
            {
                int index = i * 2;
                package[4 + index] = this.Axes[axisIndex].LatchPort[i];
                package[5 + index] = (byte) this.Axes[axisIndex].LatchType[i];
            }
        }

        /// <summary>
        /// A reply starts with length, axis and sub code. When byte 2 is zero, byte 1 holds the sub
        /// code and the packet reports all axes at once; otherwise it reports the one axis in byte
        /// 1.
        /// </summary>
        public unsafe bool Dispatch(byte[] package)
        {
            fixed (byte* p = package)
            {
                int k;
                uint mask;
                // A length byte larger than the received array is rejected.
                if ((package == null) || (package.Length < 3) || (p[0] > package.Length))
                {
                    return false;
                }
                byte axis = p[1];
                byte subNum = p[2];
                byte sub = (subNum == 0) ? axis : subNum;
                if (sub == SUB_PNN)
                {
                    k = 0;
                    int subPkgNum = 0;
                    mask = 0;
                    if (subNum == 0)
                    {
                        // All-axes form: 4-byte positions followed by k mask bytes. Example:
                        // length 21 gives 18 / 4 = 4 positions and k = 2. When nothing is left
                        // over, as with length 15, the last 4 bytes are the mask and 2 positions
                        // remain.
                        subPkgNum = (p[0] - 3) / 4;
                        k = p[0] - 3 - (subPkgNum * 4);
                        if (k == 0)
                        {
                            k = 4;
                            subPkgNum--;
                        }
                    }
                    else
                    {
                        subPkgNum = 1;
                        // Single-axis form: one position at byte 3, then k mask bytes, so length 8
                        // gives k = 1.
                        k = p[0] - 3 - (subPkgNum * 4);
                        if ((k < 1) || (axis >= this.Axes.Length))
                        {
                            return false;
                        }
                        if (axis > (k * 8))
                        {
                            return false;
                        }
                    }
                    if ((k < 1) || (subPkgNum < 0))
                    {
                        return false;
                    }
                    // The k mask bytes form a little-endian word, least significant byte first.
                    if (k == 1)
                    {
                        mask = p[3 + (subPkgNum * 4)];
                    }
                    else if (k == 2)
                    {
                        mask = p[3 + (subPkgNum * 4)] | ((uint)(p[(3 + (subPkgNum * 4)) + 1] << 8));
                    }
                    else if (k == 3)
                    {
                        mask = (p[3 + (subPkgNum * 4)] | ((uint)(p[(3 + (subPkgNum * 4)) + 1] << 8))) | ((uint)(p[(3 + (subPkgNum * 4)) + 2] << 0x10));
                    }
                    else
                    {
                        mask = ((p[3 + (subPkgNum * 4)] | ((uint)(p[(3 + (subPkgNum * 4)) + 1] << 8))) | ((uint)(p[(3 + (subPkgNum * 4)) + 2] << 0x10))) | ((uint)(p[(3 + (subPkgNum * 4)) + 3] << 0x18));
                    }
                    if (subNum == 0)
                    {
                        // Positions beyond the controller's axis count are ignored.
                        subPkgNum = Math.Min(subPkgNum, this.Axes.Length);
                        for (int i = 0; i < subPkgNum; i++)
                        {
                            // Position i is read as a native int at byte 3 + 4i and belongs to
                            // axis i; a set bit i in the mask means LATCH_H.
                            LatchPos lPos = new LatchPos {
                                Pos = *((int*)(p + (3 + (i * 4))))
                            };
                            lPos.Type = ((mask & (1 << i)) != 0) ? LatchType.LATCH_H : LatchType.LATCH_L;
                            this.Axes[i].LatchPosList.Add(lPos);
                        }
                    }
                    else
                    {
                        LatchPos lPos = new LatchPos {
                            Pos = *((int*)(p + 3))
                        };
                        // In the single-axis form, the axis's own bit in the mask gives the level.
                        lPos.Type = ((mask & (1 << axis)) != 0) ? LatchType.LATCH_H : LatchType.LATCH_L;
                        this.Axes[axis].LatchPosList.Add(lPos);
                    }
                    return true;
                }
                // Any other sub code is not a latch reply.
                if (sub != SUB_PNN1)
                {
                    return false;
                }
                // The bytes after the 4-byte position are port bytes, so length 9 gives 2 ports at
                // bytes 7 and 8.
                k = *p - 3 - 4;
                if ((k < 1) || (axis >= this.Axes.Length))
                {
                    return false;
                }
                LatchPosEx lPosEx = new LatchPosEx {
                    LatchPort = new string[k],
                    Type = new LatchType[k],
                    Pos = *((int*)(p + 3))
                };
                for (int j = 0; j < k; j++)
                {
                    // The low 7 bits are the latch number and bit 7 is the level: set means
                    // LATCH_H.
                    int latchNum = p[7 + j] & 0x7f;
                    string portName = this.GetLatchPortName(latchNum);
                    if (string.IsNullOrEmpty(portName))
                    {
                        // An unknown latch number drops the whole packet, and nothing is added.
                        return false;
                    }
                    lPosEx.LatchPort[j] = portName;
                    lPosEx.Type[j] = ((p[7 + j] & 0x80) != 0) ? LatchType.LATCH_H : LatchType.LATCH_L;
                }
                this.Axes[axis].LatchPosExList.Add(lPosEx);
                return true;
            }
        }

        public string AppName
        {
            get;
            private set;
        }
    }
}

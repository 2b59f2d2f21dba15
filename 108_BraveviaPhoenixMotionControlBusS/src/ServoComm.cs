/*
 * Drives one bus servo axis through a native comm handle. It forwards mode, posing, jog and status
 * calls to ServoCommNative, and adds per-drive-type handling for zero-point positioning and the
 * speed flags. Elapsed acts as a periodic tick: it records the connection edge and raises
 * InitSucceed when the link comes up, refreshes the cached zero-speed and max-speed flags, and
 * advances the positioning state machine. Callers request positioning by setting Posing.
 * UpdatePosing applies the request through EnterPosing or LeavePosing, and posed records the state
 * actually applied. The drive type is detected lazily from the servo model string. It decides
 * whether positioning goes through SetPosingParam or through direct parameter writes on
 * ownerService.Param.
 */
using System;
using System.Threading;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Core.Spindle;
using Bravevia.Phoenix.LogService;


namespace Bravevia.Phoenix.MotionControl.BusServo {
    public class ServoComm {
        /// <summary>
        /// Casts the owner's axis to ServoSpindle. When it isn't one, spindle stays null, no mode
        /// subscription is made, and the speed and posing updates in Elapsed return early.
        /// </summary>
        public ServoComm(ServoServices owner) {
            ownerService = owner;
            spindle = ownerService.Axis as ServoSpindle;

            commNative = null;
            // Wraps the comm handle from the owning service's native object. All drive I/O below
            // goes through it or through ownerService.Param.
            commNative = new ServoCommNative(ownerService.ServiceNative.GetComm());
            if (spindle != null) {
                spindle.MotionModeChanged += OnMotionModeChanged;
                // Pushes the spindle's current mode into the drive at once, because the event only
                // reports later changes.
                MotionMode = spindle.MotionMode;
            }
        }

        /// <summary>
        /// Forwards every spindle mode change straight to the drive through the MotionMode setter.
        /// </summary>
        private void OnMotionModeChanged(object sender, MotionMode e) {
            MotionMode = e;
        }

        /// <summary>
        /// Falls back to 0 when there is no native handle; CommMode and IsBusAxisEnabled treat 0 as
        /// invalid.
        /// </summary>
        public int SlaveId { get { return commNative?.GetSlaveID() ?? 0; } }

        /// <summary>
        /// Same test as IsConnected.
        /// </summary>
        [Obsolete]
        public bool IsInitialized { get { return ownerService.OwnerManager.IsConnected && commNative.IsConnected(); } }

        private readonly ServoCommNative commNative;
        /// <summary>
        /// Maps the slave id: 0 gives CommInvalid, 128 gives CommNone, and any other id gives
        /// CommBus.
        /// </summary>
        public CommMode CommMode {
            get {
                if (SlaveId == 0) return CommMode.CommInvalid;
                return (SlaveId == 128 ? CommMode.CommNone : CommMode.CommBus);
            }
        }

        /// <summary>
        /// Not cached: each get queries the drive and each set writes to it, so the save and
        /// restore of modes around positioning always talks to the drive.
        /// </summary>
        public MotionMode MotionMode { get { return commNative.GetMotionMode(); } set { commNative.SetMotionMode(value); } }

        /// <summary>
        /// Requested positioning state, set by callers. UpdatePosing compares it with posed on each
        /// tick and enters or leaves positioning to match.
        /// </summary>
        public bool Posing { get; set; } = false;
        /// <summary>
        /// True only when the drive reports positioning finished and the last request has been
        /// applied, so a freshly changed Posing value is not read as a finished positioning.
        /// </summary>
        public bool PosingFinish {
            get { return IsPosingFinish() && Posing == posed; }
        }

        private readonly ServoServices ownerService;
        private readonly ServoSpindle spindle;
        /// <summary>
        /// Connection state from the previous tick. Elapsed uses it to detect the connect edge, and
        /// the speed and posing updates read it as the current state.
        /// </summary>
        private bool lastIsConnected;
        /// <summary>
        /// Stays true until the first positioning after connecting completes. While it is set,
        /// entering uses the drive's index positioning when available and leaving captures the zero
        /// base pulse. UpdatePosing sets it again on disconnect.
        /// </summary>
        private bool isFirstPosing = true;
        private ServoType servoType;
        /// <summary>
        /// Motion mode saved on entering positioning and restored on leaving; Invalid means there
        /// is nothing to restore.
        /// </summary>
        private MotionMode lastMode;
        private bool isZeroSpeedState;
        private bool isMaxSpeedState;
        private int currentSpeed_WiseEC;

        /// <summary>
        /// Forces the ServoType getter to read and classify the model string again on its next
        /// access.
        /// </summary>
        public void ResetServoType() {
            servoType = ServoType.INVALID;
        }

        /// <summary>
        /// Cleared whenever the bus axis is not enabled. While the value is INVALID it is
        /// re-detected from the model string on every access, including when the model matched no
        /// prefix.
        /// </summary>
        public ServoType ServoType {
            get {
                if (!IsBusAxisEnabled()) {
                    servoType = ServoType.INVALID;
                } else if (servoType == ServoType.INVALID) {
                    var servoModel = GetServoModel();
                    if (servoModel == null) {
                        servoType = ServoType.INVALID;
                    } else {
                        servoType = GetServoModelType(servoModel);
                    }
                }
                return servoType;
            }
        }

        /// <summary>
        /// Prefix order matters. The specific WISE_EC prefixes are tested before the general "WS",
        /// and "CSPCSV_WH" before "CSPCSV". So "WSDA_R2_EC..." becomes WISE_EC, while any other
        /// "WS..." model becomes WISE. Only the last two prefixes ignore case.
        /// </summary>
        private ServoType GetServoModelType(string servoModel) {
            ServoType type = ServoType.INVALID;
            if (servoModel.StartsWith("SGDV")) {
                type = ServoType.YASKAWA_5;
            } else if (servoModel.StartsWith("SGD7S")) {
                type = ServoType.YASKAWA_7;
            } else if (servoModel.StartsWith("SGPMS")) {
                type = ServoType.YASKAWA_M;
            } else if (servoModel.StartsWith("WSDA_EC") || servoModel.StartsWith("WSDA_R2_EC") || servoModel.StartsWith("WSDA_H4ECSB") || 
                       servoModel.StartsWith("WSDA_ECML") || servoModel.StartsWith("WSDS_H4ECMB")) {
                type = ServoType.WISE_EC;
            } else if (servoModel.StartsWith("WS")) {
                type = ServoType.WISE;
            } else if (servoModel.StartsWith("MBDH")) {
                type = ServoType.MBDH;
            } else if (servoModel.StartsWith("MBDL")) {
                type = ServoType.MBDL;
            } else if (servoModel.StartsWith("CSPCSV_WH")) {
                type = ServoType.CSPCSV_WH;
            } else if (servoModel.StartsWith("CSPCSV")) {
                type = ServoType.CSPCSV;
            } else if (servoModel.StartsWith("SPS_ECAT_CoE", StringComparison.OrdinalIgnoreCase)) {
                type = ServoType.MEGMEET_SPS;
            } else if (servoModel.StartsWith("S6_ECAT_CoE", StringComparison.OrdinalIgnoreCase)) {
                type = ServoType.MEGMEET_S6;
            } else {
                type = ServoType.INVALID;
            }
            return type;
        }

        /// <summary>
        /// Parameter ids for the WISE_EC actual velocity and zero-speed threshold, read through
        /// ownerService.Param.
        /// </summary>
        private const int WHEC_VELOCITYACTUAL = 24684;
        private const int WHEC_VELOCITYTHRESHOLD = 24687;

        private const int EC_CONTROL_WORD = 24640;    //6040 控制字
        private const int EC_STATUS_WORD = 24641;     //6041 状态字

        /// <summary>
        /// Counts ticks while posed is true. IsPosingFinish for the parameter-driven types needs it
        /// above 1, and the SPS type may leave only after it exceeds
        /// EC_MEGMEET_POS_ENCODER_ZERO_CAPTURE_TIMES. It is reset when leaving succeeds.
        /// </summary>
        private int readPosingResultDelay = 0;

        /// <summary>
        /// Returns whether leaving completed. On false, UpdatePosing keeps posed true and retries
        /// on the next tick. Only the CSPC path can return false.
        /// </summary>
        private bool LeavePosing() {
            if (ServoType == ServoType.CSPCSV || ServoType == ServoType.CSPCSV_WH || ServoType == ServoType.MEGMEET_SPS || ServoType == ServoType.MEGMEET_S6) {
                return LeavePosingCSPC();
            } else {
                LeavePosingNormal();
                return true;
            }
        }

        /// <summary>
        /// Restores the saved mode and clears the tick counter. After the first positioning that
        /// has finished, it stores the drive's encoder zero as the spindle's base pulse when
        /// ZeroPosPosingType is 0. If the drive has not finished, isFirstPosing stays set and the
        /// capture is tried again on a later leave.
        /// </summary>
        private void LeavePosingNormal() {
            if (lastMode != MotionMode.Invalid) {
                MotionMode = lastMode;
                lastMode = MotionMode.Invalid;
            }
            readPosingResultDelay = 0;
            LogService.Log.Inner(string.Format("定位结果：{0}", spindle.FeedBackPulse));

            if (isFirstPosing && IsPosingFinish()) {
                isFirstPosing = false;
                if (spindle.ZeroPosPosingType == 0)
                    spindle.PosingBasePulse = GetPosingEncoderZero();
            }
        }
        /// <summary>
        /// Parameter ids for operation-mode selection and for the CSPCSV family's positioning
        /// target and stored zero value.
        /// </summary>
        private const int EC_OPERATION_MODE = 24672;  //6060 模式选择
        private const int EC_LHHT_VA_PA_01_POS = 139274;
        private const int EC_LHHT_VTS_B0_16_POS = 1122318;
        private const int EC_LHHT_VTS_F0_56_ZERO1 = 3743765;

        /// <summary>
        /// The condition reads as (isFirstPosing &amp;&amp; IsPosingFinish()) || SPS type, so the
        /// SPS type re-reads its base pulse on every leave attempt. A failed read returns false
        /// before isFirstPosing is cleared, so the read is retried on the next tick.
        /// </summary>
        private bool LeavePosingCSPC() {
            if (isFirstPosing && IsPosingFinish() || ServoType==ServoType.MEGMEET_SPS) {
                if (spindle.ZeroPosPosingType == 0) {
                    var basePulse = 0;
                    int address = 0;
                    // Picks the parameter holding the drive's stored zero position for this type.
                    switch (ServoType) {
                        case ServoType.MEGMEET_SPS:
                            address = EC_MEGMEET_SPS_ORG_POS;
                            break;
                        case ServoType.MEGMEET_S6:
                            address = EC_MEGMEET_S6_ORG_POS;
                            break;
                        default:
                            address = EC_LHHT_VTS_F0_56_ZERO1;
                            break;
                    }
                    if (!ownerService.Param.GetParamValueById(address, ref basePulse))
                        return false;
                    spindle.PosingBasePulse = basePulse;
                }
                isFirstPosing = false;
            }
            // Non-SPS types finish leaving at once. The SPS type returns false until posed has
            // stayed true for more than EC_MEGMEET_POS_ENCODER_ZERO_CAPTURE_TIMES ticks, that is
            // at least 7, and the counter keeps growing meanwhile.
            if (ServoType != ServoType.MEGMEET_SPS || readPosingResultDelay>EC_MEGMEET_POS_ENCODER_ZERO_CAPTURE_TIMES) {
                if (lastMode != MotionMode.Invalid) {
                    MotionMode = lastMode;
                    lastMode = MotionMode.Invalid;
                }
                // The write result is returned, so a failed write keeps posed true and the leave
                // runs again next tick; the mode is not restored twice because lastMode is already
                // Invalid.
                var reset = ownerService.Param.SetParamValueById(EC_CONTROL_WORD, 0xF); //不然获取不到定位结果；  归零点定位分轮数和分位置的设置
                if (reset)
                    readPosingResultDelay = 0;
                LogService.Log.Inner(string.Format("重置定位参数6040为F：{0}, 定位结果：{1}", reset, spindle.FeedBackPulse));
                return reset;
            } else
                return false;
        }

        /// <summary>
        /// Dispatches on drive type in the same way as LeavePosing.
        /// </summary>
        private void EnterPosing() {
            if (ServoType == ServoType.CSPCSV || ServoType == ServoType.CSPCSV_WH || ServoType == ServoType.MEGMEET_SPS || ServoType == ServoType.MEGMEET_S6) {
                EnterPosingCSPC();
            } else {
                EnterPosingNormal();
            }
        }

        /// <summary>
        /// Turns PosingAngle into the nearest absolute encoder target. r is counts per spindle turn
        /// and pulseOffset is the position past the zero pulse within one turn; it can be negative
        /// because % keeps the dividend's sign. A delta beyond half a turn is shifted by one turn
        /// so the spindle takes the shorter way. Example: r=10000 and angle 90 give 2500. pulseNow
        /// 19000 with zero 0 gives offset 9000 and delta -6500, which is beyond 5000, so the result
        /// is 19000-6500+10000=22500, a move of +3500.
        /// </summary>
        private int CalculatePosingAngle() {
            // Integer arithmetic: the product is divided by GearRatioNum after multiplying, so a
            // non-integer ratio is truncated.
            var r = (1 << spindle.EncodeDigit) * spindle.GearRatioDen / spindle.GearRatioNum;
            var posingAngle = (int)(spindle.PosingAngle / 360.0 * r);
            // Keeps only the low 32 bits of the feedback, matching the int target passed to
            // SetPosingParam.
            var pulseNow = (int)(spindle.FeedBackPulse & 0xFFFFFFFF);
            var pulseOffset = (pulseNow - GetPosingZeroPulse()) % r;

            var angle = posingAngle - pulseOffset;
            if (Math.Abs(angle) > r / 2) {
                if (angle > 0)
                    posingAngle = pulseNow + angle - r;
                else
                    posingAngle = pulseNow + angle + r;
            } else {
                posingAngle = pulseNow + angle;
            }
            return posingAngle;
        }

        /// <summary>
        /// Uses the drive's index positioning with an angle within one turn on the first
        /// positioning or when SA is non-zero. Otherwise it uses an absolute target from
        /// CalculatePosingAngle. It then writes the parameters, switches the drive to Posing and
        /// sets spindle.Stop.
        /// </summary>
        private void EnterPosingNormal() {
            if (spindle == null)
                return;
            
            // Skips saving when already in Posing, so a repeated enter does not overwrite the mode
            // that leaving will restore.
            if (MotionMode != MotionMode.Posing) lastMode = MotionMode;
            var posingMethod = PosingMethod.POSING_METHOD_POSING;
            // Counts per spindle turn from encoder bits and gear ratio; for example, 17 bits at
            // 1:1 gives 131072.
            var resolution = (1 << spindle.EncodeDigit) * spindle.GearRatioDen / spindle.GearRatioNum;
            var posingAngle = (int)(spindle.PosingAngle / 360.0 * resolution);

            if (spindle.IsSpindexValid && (isFirstPosing || spindle.SA != 0)) {
                posingMethod = PosingMethod.POSING_METHOD_SPINDLEX;
            } else {
                posingAngle = CalculatePosingAngle();
            }
            // Velocity is scaled by counts per turn and divided by 60. Acceleration and
            // deceleration are scaled by the same counts per turn.
            uint v = (uint)((double)spindle.PosingVelocity * resolution / 60.0);
            int d = (int)((double)(1 << spindle.EncodeDigit) * spindle.GearRatioDen / spindle.GearRatioNum);
            LogService.Log.Inner($"SetPosParam[Normal]={{axis={spindle.Index}, method: {posingMethod}, speed:{v}, pos:{posingAngle}, acc:{(uint)(spindle.PosingAcc * d)}, dec={(uint)(spindle.PosingDec * d)}, resolution={d}}}");
            SetPosingParam(v, posingAngle, posingMethod, (uint)(spindle.PosingAcc * d), (uint)(spindle.PosingDec * d), (uint)d);

            MotionMode = MotionMode.Posing;
            LogService.Log.Inner($"axis{spindle.Index} set MotionMode to Posing");
            spindle.Stop = true;
        }
        /// <summary>
        /// Values written to the operation-mode parameter. EnterPosingCSPC picks the cyclic
        /// velocity value for the SPS and S6 types and cyclic position for the CSPCSV family.
        /// </summary>
        private enum EC_OPERATION_MODE_VALUE {
            PROFILE_POSITION_MODE = 1,
            CYCLIC_SYNCHRONOUS_POSITION_MODE = 8,
            CYCLIC_SYNCHRONOUS_VELOCITY_MODE = 9,
            CYCLIC_SYNCHRONOUS_TORQUE_MODE = 10,
        }
        /// <summary>
        /// The target's units depend on the type: SPS takes the angle times 100, S6 times 1000, and
        /// the CSPCSV family takes counts within one turn. Direct parameter writes set the
        /// operation mode, the target and control word 0x40F. SetPosingParam receives an absolute
        /// target instead.
        /// </summary>
        private void EnterPosingCSPC() {
            if (MotionMode != MotionMode.Posing) lastMode = MotionMode;
            var resolution = (1 << spindle.EncodeDigit) * spindle.GearRatioDen / spindle.GearRatioNum;
            int posingAngle;
            if (ServoType == ServoType.MEGMEET_SPS) {                
                // These two types take the angle in scaled units rather than encoder counts; for
                // example, 90 becomes 9000 or 90000.
                posingAngle = spindle.PosingAngle*100;
            } else if (ServoType == ServoType.MEGMEET_S6) {
                posingAngle = spindle.PosingAngle*1000;
            } else {
                posingAngle = (int)(spindle.PosingAngle / 360.0 * resolution);
            }

            // Parsed as IsSpindexValid && (first || SA != 0 || WH || SPS || S6). So with a valid
            // index, every type except plain CSPCSV always takes the direct-write branch.
            if (spindle.IsSpindexValid && (
                (isFirstPosing || spindle.SA!=0||ServoType==ServoType.CSPCSV_WH || ServoType == ServoType.MEGMEET_SPS) || ServoType == ServoType.MEGMEET_S6)) {
                EC_OPERATION_MODE_VALUE operation_mode;
                if ( ServoType == ServoType.MEGMEET_SPS || ServoType == ServoType.MEGMEET_S6)
                    operation_mode = EC_OPERATION_MODE_VALUE.CYCLIC_SYNCHRONOUS_VELOCITY_MODE;
                else
                    operation_mode = EC_OPERATION_MODE_VALUE.CYCLIC_SYNCHRONOUS_POSITION_MODE;
                var mode = ownerService.Param.SetParamValueById(EC_OPERATION_MODE, (int)operation_mode);
                var addr = EC_LHHT_VA_PA_01_POS;
                if (ServoType == ServoType.CSPCSV_WH) {
                    addr = EC_LHHT_VTS_B0_16_POS;
                } else if (ServoType == ServoType.MEGMEET_SPS) {
                    addr = EC_MEGMEET_SPS_ORG_POS_OFFSET;
                } else if (ServoType == ServoType.MEGMEET_S6) {
                    addr = EC_MEGMEET_S6_ORG_POS_OFFSET;
                }
                // Write results are only logged; a failed write does not stop the switch to Posing
                // below.
                var pos = ownerService.Param.SetParamValueById(addr, posingAngle);
                // LeavePosingCSPC writes 0xF back to this control word.
                var ctlword = ownerService.Param.SetParamValueById(EC_CONTROL_WORD, 0x40F);
                LogService.Log.Inner($"set servoparam 0x02200A:{posingAngle}, results: 6060:{mode}, 2200A:{pos}, 6040:{ctlword}");
            } else {
                posingAngle = CalculatePosingAngle();
                uint velocity = (uint)spindle.PosingVelocity;
                int d = (int)((double)(1 << spindle.EncodeDigit) * spindle.GearRatioDen / spindle.GearRatioNum);
                // This path passes PosingVelocity unscaled and the acceleration and deceleration
                // times divided by 10, unlike the count-based values in EnterPosingNormal.
                var acc = (uint)(spindle.PosingAccTime / 10);
                var dec = (uint)(spindle.PosingDecTime / 10);
                var singleround = (uint)d;
                LogService.Log.Inner($"SetPosParam[CSPCSV]={{axis={spindle.Index}, speed={velocity}, pos={posingAngle}, acc={acc}, dec={dec}, resolution={singleround}}}");
                SetPosingParam(velocity,
                    posingAngle,
                    PosingMethod.POSING_METHOD_POSING, //CSPCSV没有设定定位方式
                    acc,
                    dec,
                    singleround
                    );
                
            }

            MotionMode = MotionMode.Posing;
            LogService.Log.Inner($"axis{spindle.Index} set MotionMode to Posing");
            spindle.Stop = true;
        }

        public string GetServoModel() {
            return commNative.GetServoModel();
        }
        public string GetMotorModel() {
            return commNative.GetMotorModel();
        }

        /// <summary>
        /// Requires both the owning manager and the native link to report connected. Elapsed uses
        /// this for its connection edge.
        /// </summary>
        public bool IsConnected() {
            return ownerService.OwnerManager.IsConnected && commNative.IsConnected();
        }

        /// <summary>
        /// Blocks the calling thread, polling every 500 ms until the native link reports connected.
        /// It checks only commNative, not OwnerManager, and returns true once connected.
        /// </summary>
        public bool WaitInited() {
            var connected = commNative.IsConnected();
            while (!connected) {
                Thread.Sleep(500);
                connected = commNative.IsConnected();
            }
            return true;
        }

        public bool SetMotionMode(MotionMode nMode) {
            return commNative.SetMotionMode(nMode);
        }

        public MotionMode GetMotionMode() {
            return commNative.GetMotionMode();
        }

        public bool SetSvMod(bool bOn) {
            return commNative.SetSVMod(bOn);
        }

        public bool SetPosingParam(uint nPosingSpeed, int nPosingAngle, PosingMethod nPosingMethod, uint acceleration, uint deceleration, uint singleTurnPulseNum) {
            return commNative.SetPosingParam(nPosingSpeed, nPosingAngle, nPosingMethod, acceleration, deceleration, singleTurnPulseNum);
        }

        /// <summary>
        /// LeavePosingNormal uses this to capture the zero base pulse.
        /// </summary>
        public int GetPosingEncoderZero() {
            return commNative.GetPosingEncoderZero();
        }

        /// <summary>
        /// Returns the low 32 bits of the stored base pulse as an int, or 0 without a spindle;
        /// CalculatePosingAngle uses it as the zero. After a disconnect the base is long.MaxValue,
        /// whose low 32 bits read as -1.
        /// </summary>
        private int GetPosingZeroPulse() {
            if (spindle == null)
                return 0;

            return (int)(spindle.PosingBasePulse & 0xFFFFFFFF);
        }

        /// <summary>
        /// For the CSPCSV family this reads status bit 10 (0x400); for the SPS and S6 types it
        /// reads bit 8 (0x100). Both also need the tick counter above 1, which is reached two ticks
        /// after the one that entered. A failed read leaves state 0 and gives false. Other types
        /// ask the drive.
        /// </summary>
        public bool IsPosingFinish() {
            if (ServoType == ServoType.CSPCSV || ServoType == ServoType.CSPCSV_WH) {
                var finish = true;
                const int EC_LHHT_VA_READ_STATUS = 24641; //6041
                var state = 0;
                ownerService.Param.GetParamValueById(EC_LHHT_VA_READ_STATUS, ref state);
                finish &= (state & 0x400) == 0x400; //bit10=1
                finish &= readPosingResultDelay > 1;
                return finish;
            } else if (ServoType == ServoType.MEGMEET_SPS || ServoType == ServoType.MEGMEET_S6) {
                var finish = true;
                const int EC_LHHT_VA_READ_STATUS = 24641; //6041
                var state = 0;
                ownerService.Param.GetParamValueById(EC_LHHT_VA_READ_STATUS, ref state);
                finish &= (state & 0x100) == 0x100; //bit8=1
                finish &= readPosingResultDelay > 1;
                return finish;
            } else { 
            return commNative.IsPosingFinish();
            }
        }

        public bool IsZeroSpeed() {
            return commNative.IsZeroSpeed();
        }
        /// <summary>
        /// The *_ORG_POS_OFFSET ids receive the target on entering; the *_ORG_POS ids are read back
        /// as the base pulse on leaving.
        /// </summary>
        private const int EC_MEGMEET_SPS_ORG_POS_OFFSET = 532511
            , EC_MEGMEET_SPS_ORG_POS = 24762
            , EC_MEGMEET_S6_ORG_POS_OFFSET = 663564
            , EC_MEGMEET_S6_ORG_POS = 1384459
            ;
        /// <summary>
        /// Ticks the SPS type must stay in positioning before leaving is allowed; the counter must
        /// exceed this value.
        /// </summary>
        private const int EC_MEGMEET_POS_ENCODER_ZERO_CAPTURE_TIMES = 6;
       
        /// <summary>
        /// Refreshes isZeroSpeedState from the source each type offers. For the parameter-driven
        /// types a failed read keeps the previous value.
        /// </summary>
        private void UpdateZeroSpeedState() {
            switch (ServoType) {
                case ServoType.WISE_EC:
                    var feedbackPulse = 0;
                    var threshold = 0;
                    if (ownerService.Param.GetParamValueById(WHEC_VELOCITYACTUAL, ref feedbackPulse) && ownerService.Param.GetParamValueById(WHEC_VELOCITYTHRESHOLD, ref threshold)) {
                        // Counts per turn, clamped to at least 1 so the division cannot hit zero.
                        // Example: a feedback of 131072 with 131072 counts per turn gives
                        // 131072*60/131072 = 60.
                        var divisor = (long)(1 << spindle.EncodeDigit) * spindle.GearRatioDen / spindle.GearRatioNum;
                        divisor = divisor < 1? 1 : divisor;
                        var speed = (int)(feedbackPulse * 60L / divisor);
                        // Zero speed when the magnitude is strictly below the drive's own
                        // threshold parameter.
                        isZeroSpeedState = Math.Abs(speed) < threshold;
                    }
                    break;
                case ServoType.CSPCSV:
                case ServoType.CSPCSV_WH:
                    var state = 0;
                    if (ownerService.Param.GetParamValueById(EC_STATUS_WORD, ref state))
                        isZeroSpeedState = (state & 256) == 256; //bit8=1
                    break;
				case ServoType.MEGMEET_SPS:
				case ServoType.MEGMEET_S6:
                    var st = 0;
                    if (ownerService.Param.GetParamValueById(EC_STATUS_WORD, ref st))
                        isZeroSpeedState = (st & 4096) == 4096; //bit12=1
                    break;
                default:
                    isZeroSpeedState = commNative.IsZeroSpeed();
                    break;
            }
        }

        /// <summary>
        /// Cached value from the last tick; reading it does not touch the drive.
        /// </summary>
        public bool IsZeroSpeedState {
            get {
                return isZeroSpeedState;
            }
        }

        public bool IsMaxSpeedState {
            get {
                return isMaxSpeedState;
            }
        }

        /// <summary>
        /// Forced false unless the mode is Velocity and a direction is on. For WISE_EC the target
        /// is S scaled by SR/100: S=3000 and SR=50 give 1500, and a current speed of -1490 differs
        /// by 10, so it counts as reached when SMaxReachThreshhold exceeds 10. Other types need a
        /// non-zero speed and the drive's velocity coincidence.
        /// </summary>
        private void UpdateMaxSpeedState() {
            // Parsed as MotionMode != Velocity || (!CCWOn && !CWOn).
            if (MotionMode != MotionMode.Velocity || !spindle.CCWOn && !spindle.CWOn) {
                isMaxSpeedState = false;
                return;
            }
            switch (ServoType) {
                case ServoType.WISE_EC:
                    var targetSpeed = spindle.S * spindle.SR / 100.0;
                    UpdateWiseECCurrentSpeed();
                    var speedDif = Math.Abs(targetSpeed - Math.Abs(currentSpeed_WiseEC));
                    isMaxSpeedState = Math.Abs(speedDif) < spindle.SMaxReachThreshhold;                    
                    break;
                default:
                    // Reads isZeroSpeedState, so UpdateSpindleSpeed must refresh it first.
                    isMaxSpeedState = !IsZeroSpeedState && IsVelocityCoincidence();
                    break;
            }
        }

        /// <summary>
        /// Uses the same conversion as the WISE_EC zero-speed check. A failed read leaves cpos at
        /// 0, so the speed becomes 0.
        /// </summary>
        private void UpdateWiseECCurrentSpeed() {
            var cpos = 0;
            ownerService.Param.GetParamValueById(WHEC_VELOCITYACTUAL, ref cpos);
            var divisor = (long)(1 << spindle.EncodeDigit) * spindle.GearRatioDen / spindle.GearRatioNum;
            divisor = divisor < 1? 1 : divisor;
            currentSpeed_WiseEC = (int)(cpos * 60L / divisor);
        }

        public bool IsVelocityCoincidence() {
            return commNative.IsVelocityCoincidence();
        }

        /// <summary>
        /// Taking sizeof of the struct requires the unsafe context.
        /// </summary>
        public unsafe bool SetJogParam(ref JogParam jogParam) {
            return commNative.SetJogParam(ref jogParam, sizeof(JogParam));
        }

        [Obsolete]
        public bool SetMonitorOption(int nSlot, MonitorOption nMonOption) {
            return commNative.SetMonitorOption(nSlot, nMonOption);
        }

        [Obsolete]
        public int GetSendPulse() {
            return commNative.GetSendTotal();
        }

        [Obsolete]
        public int GetMonitorData(int nSlot) {
            return commNative.GetMonitorData(nSlot);
        }

        public bool GetVelocityConversion(ref int numerator, ref int denomintor, ref int constant) {
            return commNative.GetVelocityConversion(ref numerator, ref denomintor, ref constant);
        }

        public bool IsSvon() {
            return commNative.IsSVON();
        }

        public bool IsBrkLoose() {
            return commNative.IsBrkLoose();
        }

        public bool IsAlarm() {
            return commNative.IsAlarm();
        }

        public bool IsWarning() {
            return commNative.IsWarning();
        }

        public bool IsPonAlarm() {
            return commNative.IsPonAlarm();
        }

        public bool IsPonWarn() {
            return commNative.IsPonWarn();
        }

        public bool IsSlaveLost() {
            return commNative.IsSlaveLost();
        }

        public bool IsAbsAlarm() {
            return commNative.IsAbsAlarm();
        }

        public int GetAlertID() {
            return commNative.GetAlarmID();
        }
        
        /// <summary>
        /// Excludes slave ids 0 and 128, the ids CommMode maps to invalid and none, and requires
        /// the axis to be initialized.
        /// </summary>
        public bool IsBusAxisEnabled() {
            return ownerService.Axis.IsInitialized && SlaveId != 0 && (SlaveId != 128);
        }       

        /// <summary>
        /// Reads the connection once and stores it before the updates, so both updates see the same
        /// state. A false-to-true change raises InitSucceed, including on the first tick if already
        /// connected, because lastIsConnected starts false.
        /// </summary>
        public void Elapsed() {
            var isConnected = IsConnected();
            if (!lastIsConnected && isConnected) RaiseInitSucceed(null, null);
            lastIsConnected = isConnected;

            UpdateSpindleSpeed();
            UpdatePosing();
        }

        /// <summary>
        /// While disconnected, both speed flags are forced false instead of keeping their last
        /// value.
        /// </summary>
        private void UpdateSpindleSpeed() {
            if (spindle == null)
                return;
            if (!lastIsConnected) {
                isZeroSpeedState = false;
                isMaxSpeedState = false;
                return;
            }
            UpdateZeroSpeedState();
            UpdateMaxSpeedState();
        }

        private bool posed = false;
        private long posingTime = long.MaxValue;

        /// <summary>
        /// A disconnect sets first-positioning again and marks the base pulse unknown with
        /// long.MaxValue. Leaving updates posed only on success. Entering waits EnableDelayTime
        /// milliseconds of Environment.TickCount from the first tick that saw the request before
        /// calling EnterPosing.
        /// </summary>
        private void UpdatePosing() {
            if (spindle == null) return;
            if (!lastIsConnected && !isFirstPosing) {
                isFirstPosing = true;
                spindle.PosingBasePulse = long.MaxValue;
            }

            // Counted before the comparison, so it grows on every tick while positioning is
            // applied, including ticks where leaving fails.
            if (posed) readPosingResultDelay++;

            if (posed == Posing) return;
            if (!Posing) {
                if (LeavePosing()) {
                    posed = Posing;
                }
            } else {
                // long.MaxValue marks no pending wait. The start time is taken once and cleared
                // after entering.
                if (posingTime == long.MaxValue) {
                    posingTime = Environment.TickCount;
                }
                if (Environment.TickCount - posingTime < spindle.EnableDelayTime) return;
                posingTime = long.MaxValue;
                EnterPosing();
                posed = Posing;
            }
        }

        #region 内部事件
        public event EventHandler<EventArgs> InitSucceed;

        /// <summary>
        /// Elapsed raises this with a null sender and null arguments.
        /// </summary>
        public void RaiseInitSucceed(object obj, EventArgs arg) {
            InitSucceed?.Invoke(obj, arg);
        }
        #endregion
    }
}

/*
 * Holds the one-byte command codes of the servo driver protocol. Each code packs a command group
 * and a mode number into the two nibbles of a byte. The codes are computed once, when the class is
 * first touched, and are passed into DataBlock constructors. Those constructors place the code in
 * the third byte of every request, and the driver is expected to echo the same byte back. Each
 * group and mode pair here fits in four bits and no pair repeats, so every code in the table is
 * distinct.
 */
namespace ServoDriverRS232
{
    public static class CommunicationCodes
    {
        /// <summary>
        /// Puts command in the low nibble and mode in the high nibble: command 0x7 with mode 0x6
        /// gives 0x67, and command 0x0 with mode 0x1 gives 0x10. Keep each argument within four
        /// bits. A command above 0xF overlaps the mode bits, and the cast to byte drops anything
        /// shifted past bit 7.
        /// </summary>
        public static byte MakeCommand(int command, int mode)
        {
            return (byte)(command | (mode << 4));
        }


        //预作用
        public static readonly byte ReadSoftwareVersion = MakeCommand(0x0, 0x1);
        /// <summary>
        /// Group 0x0 codes have a zero low nibble, so each equals its mode shifted left by four;
        /// this one is 0x20.
        /// </summary>
        public static readonly byte UpgradeProgram = MakeCommand(0x0, 0x2);
        public static readonly byte ReadDriveModel = MakeCommand(0x0, 0x5);
        public static readonly byte ReadMotorModel = MakeCommand(0x0, 0x6);

        //通常指令
        public static readonly byte SetErrorMask = MakeCommand(0x1, 0x0);
        /// <summary>
        /// Group 0x1 codes end in 1; this one is 0x11, and SetErrorMask just above is 0x01 because
        /// mode 0 leaves the high nibble empty.
        /// </summary>
        public static readonly byte ReadErrorMask = MakeCommand(0x1, 0x1);
        public static readonly byte SetMotorSn = MakeCommand(0x1, 0x2);
        public static readonly byte SetDriverSn = MakeCommand(0x1, 0x3);
        /// <summary>
        /// Gives 0x41, the code DriverRegisterDataBlock sends and expects echoed.
        /// </summary>
        public static readonly byte DriverRegister = MakeCommand(0x1, 0x4);
        public static readonly byte CaptureExecutePermissions = MakeCommand(0x1, 0x7);
        public static readonly byte RS232CommnuicationProtocolParameter = MakeCommand(0x1, 0x8);
        public static readonly byte RS485CommnuicationProtocolParameter = MakeCommand(0x1, 0x9);

        //监控指令
        public static readonly byte ReadStatus = MakeCommand(0x2, 0x0);
        public static readonly byte ReadInstructionPulseCounter = MakeCommand(0x2, 0x1);
        public static readonly byte ReadFeedbackPulseCounter = MakeCommand(0x2, 0x2);
        public static readonly byte ReadDriverLVT = MakeCommand(0x2, 0x3);
        public static readonly byte ReadSpeed = MakeCommand(0x2, 0x4);
        public static readonly byte ReadTorque = MakeCommand(0x2, 0x5);
        public static readonly byte ReadDeviation = MakeCommand(0x2, 0x6);
        public static readonly byte ReadInputPortBit = MakeCommand(0x2, 0x7);
        public static readonly byte ReadOutputPortBit = MakeCommand(0x2, 0x8);
        public static readonly byte ForceOutput = MakeCommand(0x2, 0x9);
        public static readonly byte ReadStatusInputOutput = MakeCommand(0x2, 0xA);
        public static readonly byte ReadExternalGrating = MakeCommand(0x2, 0xC);
        public static readonly byte ReadAbsoluteEncoder = MakeCommand(0x2, 0xD);
        public static readonly byte ReadExternalGratingAndPulseSum = MakeCommand(0x2, 0xE);	//(encoder sum)+2B

        public static readonly byte EncoderCountClear = MakeCommand(0x5, 0);

        //参数设定相关
        public static readonly byte ReadParamter = MakeCommand(0x7, 0x0);
        /// <summary>
        /// Parameter access group 0x7. ReadParamter above is 0x07 and this write is 0x17.
        /// ReadParamterEep is 0x57 and ReadParamterProperty is 0x67; those are the codes the
        /// parameter blocks in this document use.
        /// </summary>
        public static readonly byte WriteParamter = MakeCommand(0x7, 0x1);
        public static readonly byte ParamterFlushToEeprom = MakeCommand(0x7, 0x2);
        public static readonly byte ReadParameterByAddr = MakeCommand(0x7, 0x3);
        public static readonly byte WriteParameterByAddr = MakeCommand(0x7, 0x4);
        public static readonly byte ReadParamterEep = MakeCommand(0x7, 0x5);
        public static readonly byte ReadParamterProperty = MakeCommand(0x7, 0x6);
        public static readonly byte ReadMultiplePropertyParamter = MakeCommand(0x7, 0x7);
        public static readonly byte WriteMultipleParamter = MakeCommand(0x7, 0x8);
        public static readonly byte SetdefaultParameter = MakeCommand(0x7, 0x9);
        public static readonly byte ReadMultipleParamterEep = MakeCommand(0x7, 0xA);

        // 波形监控指令
        public static readonly byte WaveformStartOrStopMonitor = MakeCommand(0x8, 0x0);      //波形开始或停止监视
        public static readonly byte WaveformSendReviceMonitorData = MakeCommand(0x8, 0x1);    //波形采样数据的发送和接收
        public static readonly byte WaveformTriggerConditions = MakeCommand(0x8, 0x2);        //波形触发条件
        public static readonly byte ReadAlarm = MakeCommand(0x9, 0x0);
        public static readonly byte ReadAlarmHistory = MakeCommand(0x9, 0x2);
        public static readonly byte ClearAlarmHistory = MakeCommand(0x9, 0x3);
        public static readonly byte RemoveAlarm = MakeCommand(0x9, 0x4);
        public static readonly byte ClearAbsolutePosition = MakeCommand(0x9, 0xB);

        //测试运转
        public static readonly byte TestRunParamSetup = MakeCommand(0x3, 0x0);
        public static readonly byte TestRunReadState = MakeCommand(0x3, 0x1);
        public static readonly byte TestRunCommand = MakeCommand(0x3, 0x2);

        public static readonly byte ReadGain = MakeCommand(0x4, 0x0);
        public static readonly byte ReadFrequency = MakeCommand(0x4, 0x1);
        public static readonly byte ReadFftAnalysisData = MakeCommand(0x4, 0x2); //FFT相关功能取回分析结果数据信息指令

        /// <summary>
        /// Group 0xF with mode 0 gives 0x0F, the only code here in that group.
        /// </summary>
        public static readonly byte BoardTest = MakeCommand(0XF, 0x0);
    }
}

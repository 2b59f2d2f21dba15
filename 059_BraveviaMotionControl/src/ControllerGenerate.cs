/*
 * Generates C# source text for a controller class from registered port descriptions and feature
 * flags. Callers add digital ports with AddBitPort and analog ports with AddAnalogPort or
 * AddIntAnalogPort, set the Enable flags and PortNum, and then request fragments. CreatePort
 * returns member declarations. CreatePortObj returns constructor-body statements that create those
 * members. The remaining methods return fixed override methods and a prefix-to-base table. Both
 * Create methods walk the same two lists in insertion order and test the same flags in the same
 * order, so each declared member has a matching creation statement. Every fragment is built by
 * filling #-prefixed placeholders with string.Replace, so replacement order matters wherever one
 * placeholder's text contains another or inserts new placeholders.
 */
using System;

using System.Collections.Generic;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// 输入输出口属性
    /// </summary>
    class BitPortInfo
    {
        public string Name { get; set; }
        public int LatchNo { get; set; }
        public int PortConfigNo { get; set; }
        public int Addr { get; set; }
        /// <summary>
        /// Position into the generated input attribute array (m_pInPortAttributes + Index).
        /// AddBitPort sets it to Addr for inputs and -1 for outputs; outputs never emit it because
        /// their attribute argument becomes null.
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// These four flags are written into the generated BitPortAttr attribute as lowercase
        /// true/false literals by PortInit.
        /// </summary>
        public bool IsSetPolarity { get; set; }
        public bool IsSetFilter { get; set; }
        public bool DefaultPolarity { get; set; }
        public bool IsVisibility { get; set; }
        public bool IsOutPort { get; set; }
        /// <summary>
        /// PLC ports bypass the in/out type choice: Addr below 50 gives a bool InterBitPort, and 50
        /// or above gives an int InterDMBitPort.
        /// </summary>
        public bool IsPlcPort { get; set; }
    }

    /// <summary>
    /// 模拟量端口信息
    /// </summary>
    class AnalogPortInfo
    {
        public string Name { get; set; }
        public int Offset { get; set; }
        public int Index { get; set; }
        public int Length { get; set; }
        /// <summary>
        /// Emitted as a lowercase literal in the generated constructor call.
        /// </summary>
        public bool Sign { get; set; }
        /// <summary>
        /// The double bounds are emitted for every data type. The integer and unsigned bounds below
        /// are emitted only for the types AnalogPortObjInit selects them for.
        /// </summary>
        public double MinDouble { get; set; }
        public double MaxDouble { get; set; }
        /// <summary>
        /// Used only by the fallback branch of AnalogPortObjInit, which covers SHORT, USHORT, UINT
        /// and FLOAT.
        /// </summary>
        public ulong MinUint64 { get; set; }
        public ulong MaxUint64 { get; set; }
        /// <summary>
        /// For DOUBLE ports, a nonzero MinInt64 or MaxInt64 switches the generated constructor call
        /// to the longer form that carries integer bounds.
        /// </summary>
        public long MinInt64 { get; set; }
        public long MaxInt64 { get; set; }
        public bool IsOutPort { get; set; }
        /// <summary>
        /// Selects both the generated property's C# type (the enum name in lower case) and which
        /// value member the generated getter reads.
        /// </summary>
        public DATATYPE Dt { get; set; }
    }

    /// <summary>
    /// 模拟量 数据类型
    /// </summary>
    public enum DATATYPE
    {
        /// <summary>
        /// Each name, lowercased by AnalogPortInit, becomes a C# type keyword in the generated
        /// code, e.g. USHORT → ushort. A renamed member would produce invalid output.
        /// </summary>
        SHORT = 0,
        USHORT = 1,
        INT = 2,
        UINT = 3,
        DOUBLE = 4,
        FLOAT = 5
    }

    /// <summary>
    /// Holds the registered ports and the feature switches between calls. Every Create* call
    /// rebuilds its text from the current lists and flags.
    /// </summary>
    public class ControllerGenerate
    {
        /// <summary>
        /// Insertion order here is the order of the generated declarations and statements.
        /// Duplicate names are not rejected and would produce duplicate members.
        /// </summary>
        private List<BitPortInfo> PortInfos = new List<BitPortInfo>();
        private List<AnalogPortInfo> AnalogInfos = new List<AnalogPortInfo>();

        /// <summary>
        /// Each Enable flag adds one field in CreatePort and one construct-and-Add pair in
        /// CreatePortObj. Keep the flags unchanged between the two calls so every declared field is
        /// assigned.
        /// </summary>
        public bool EnableAdvancedCommands { get; set; }
        public bool EnableCommunicationCycle { get; set; }
        public bool EnableDrill { get; set; }
        public bool EnableEXFlyCut { get; set; }
        public bool EnableDemarcateCurve { get; set; }
        public bool EnableFollowParaSet { get; set; }
        public bool EnableHoldTime { get; set; }
        public bool EnableLambdaPLC { get; set; }
        public bool EnableLatch { get; set; }
        public bool EnableLDFlyCut { get; set; }
        public bool EnableMinPulseWidth { get; set; }
        public bool EnablePWMLOCK { get; set; }
        public bool EnablePortConfig { get; set; }
        public bool EnableReadAbsEncoder { get; set; }
        public bool EnableRS232 { get; set; }
        public bool EnableSendTotalPulse { get; set; }
        public bool EnablePWM { get; set; }
        public bool EnableBuzzer { get; set; }
        public bool EnableFnFlag { get; set; }
        public bool EnablePSO { get; set; }
        public bool EnableFlyCutDiagnosis { get; set; }
        /// <summary>
        /// Read only by CreatePortObj, and only when EnablePortConfig is set, where it becomes the
        /// second PortConfig constructor argument.
        /// </summary>
        public int PortNum { get; set; }
        /// <summary>
        /// Set by CreatePort when an analog port name starts with "Handwheel". It controls whether
        /// the Handwheel_None helper is emitted.
        /// </summary>
        private bool hasHandWheel { get; set; }

        /// <summary>
        /// 添加输入输出端口信息
        /// </summary>
        public void AddBitPort(string name, int latchNo, int portConfigNo, int addr, bool isSetPolarity, bool isSetFilter, bool defaultPolarity, bool isVisibility, bool isOutPort, bool isPlcPort = false)
        {
            // Index is derived from the direction. An input added with addr 5 gets Index 5, and
            // any output gets -1.
            PortInfos.Add(new BitPortInfo
            {
                IsOutPort = isOutPort,
                Name = name,
                LatchNo = latchNo,
                PortConfigNo = portConfigNo,
                Addr = addr,
                Index = isOutPort ? -1 : addr, // 输出口，没有index
                IsSetPolarity = isSetPolarity,
                IsSetFilter = isSetFilter,
                IsVisibility = isVisibility,
                DefaultPolarity = defaultPolarity,
                IsPlcPort = isPlcPort
            });
        }

        /// <summary>
        /// 添加模拟量信息
        /// </summary>
        public void AddAnalogPort(string name, int index, int offset, int length, bool sign, double minDouble, double maxDouble, bool isOutPort, DATATYPE dt, ulong minUint64 = 0, ulong maxUint64 = 0)
        {
            // The Int64 bounds are filled from the unsigned bounds. With the default zero
            // arguments, both are 0, which keeps a DOUBLE port on the shorter constructor form in
            // AnalogPortObjInit.
            AnalogInfos.Add(new AnalogPortInfo
            {
                Name = name,
                Index = index,
                Offset = offset,
                Length = length,
                Sign = sign,
                MinDouble = minDouble,
                MaxDouble = maxDouble,
                MinUint64 = minUint64,
                MaxUint64 = maxUint64,
                IsOutPort = isOutPort,
                Dt = dt,
                MinInt64 = (int)minUint64,
                MaxInt64 = (int)maxUint64,
            });
        }

        /// <summary>
        /// 添加INT型模拟量信息
        /// </summary>
        public void AddIntAnalogPort(string name, int index, int offset, int length, bool sign, long minInt64, long maxInt64, bool isOutPort, DATATYPE dt)
        {
            // Only the Int64 bounds are set. The double and unsigned bounds stay at 0, and those
            // zeros are still written into any generated call that includes them.
            AnalogInfos.Add(new AnalogPortInfo
            {
                Name = name,
                Index = index,
                Offset = offset,
                Length = length,
                Sign = sign,
                MinInt64 = minInt64,
                MaxInt64 = maxInt64,
                IsOutPort = isOutPort,
                Dt = dt,
            });
        }

        /// <summary>
        /// 创建端口模版
        /// </summary>
        /// <returns>添加到类定义中</returns>
        public string CreatePort()
        {
            // Output order is all bit-port members, then all analog members, then the optional
            // handwheel helper, then feature fields in a fixed order that mirrors CreatePortObj.
            System.Text.StringBuilder TemplateModel = new System.Text.StringBuilder();

            if (PortInfos.Count != 0)
            {
                foreach (var p in PortInfos)
                {
                    TemplateModel.Append(PortInit(p));
                    TemplateModel.Append("\r\n");
                }
            }
            if (AnalogInfos.Count != 0)
            {
                foreach (var p in AnalogInfos)
                {
                    // The name must be longer than 10 characters and begin with the 9 characters
                    // "Handwheel". "Handwheel_AxisNo" (16 chars) qualifies, while "Handwheel"
                    // alone or a 10-character name does not.
                    if (p.Name.Length > 10 && p.Name.Substring(0, 9) == "Handwheel")
                    {
                        hasHandWheel = true;
                    }
                    TemplateModel.Append(AnalogPortInit(p));
                    TemplateModel.Append("\r\n");
                }
                if (hasHandWheel)
                {
                    // The generated helper reads Handwheel_AxisNo, a property that exists in the
                    // output only if an analog port with exactly that name was added.
                    string strHandWheelConst = @"
        public bool Handwheel_None { get { return Handwheel_AxisNo == 0; } }
                ";
                    TemplateModel.Append(strHandWheelConst);
                }
            }

            // Each enabled feature contributes a single public field on a new line. The field name
            // mostly matches the type, but EXFlyCut is declared as FlyCut and LambdaPLC as
            // LambdaPlc, names that CreatePortObj repeats exactly.
            if (EnableAdvancedCommands)
            {
                TemplateModel.Append(@"
		public AdvancedCommands AdvancedCommands;");
            }

            if (EnableCommunicationCycle)
            {
                TemplateModel.Append(@"
		public CommunicationCycle CommunicationCycle;");
            }

            if (EnableDrill)
            {
                TemplateModel.Append(@"
		public DrillTap DrillTap;");
            }

            if (EnableEXFlyCut)
            {
                TemplateModel.Append(@"
		public EXFlyCut FlyCut;");
            }

            if (EnableDemarcateCurve)
            {
                TemplateModel.Append(@"
		public DemarcateCurve DemarcateCurve;");
            }

            if (EnableFollowParaSet)
            {
                TemplateModel.Append(@"
		public Follow Follow;");
            }

            if (EnableHoldTime)
            {
                TemplateModel.Append(@"
		public HoldTime HoldTime;");
            }

            if (EnableLambdaPLC)
            {
                TemplateModel.Append(@"
		public LambdaPLC LambdaPlc;");
            }

            if (EnableLatch)
            {
                TemplateModel.Append(@"
		public Latch Latch;");
            }

            if (EnableLDFlyCut)
            {
                TemplateModel.Append(@"
		public LDFlyCut LDFlyCut;");
            }

            if (EnableMinPulseWidth)
            {
                TemplateModel.Append(@"
		public MinPulseWidth MinPulseWidth;");
            }

            if (EnablePWMLOCK)
            {
                TemplateModel.Append("\n\t\tpublic PWMLOCK PWMLOCK;");
            }

            if (EnablePortConfig)
            {
                TemplateModel.Append(@"
		public PortConfig PortConfig;");
            }

            if (EnableReadAbsEncoder)
            {
                TemplateModel.Append(@"
		public AbsEncoder AbsEncoder;");
            }

            if (EnableRS232)
            {
                TemplateModel.Append(@"
		public RS232 RS232;");
            }

            if (EnableSendTotalPulse)
            {
                TemplateModel.Append(@"
		public SendTotalPulse SendTotalPulse;");
            }

            if (EnablePWM)
            {
                TemplateModel.Append(@"
		public PWM PWM;");
            }

            if (EnableBuzzer)
            {
                TemplateModel.Append(@"
		public Buzzer Buzzer;");
            }

            if (EnableFnFlag)
            {
                TemplateModel.Append(@"
		public FnFlag FnFlag;");
            }

            if (EnablePSO)
            {
                TemplateModel.Append(@"
		public PSOProc PSOProc;");
            }

            if (EnableFlyCutDiagnosis)
            {
                TemplateModel.Append(@"
		public FlyCutDiagnosis FlyCutDiagnosis;");
            }

            return TemplateModel.ToString();
        }

        /// <summary>
        /// 创建端口实体
        /// </summary>
        /// <returns>端口创建、初始化、添加到列表</returns>
        public string CreatePortObj()
        {
            // Bit-port creation lines come first, then analog ones, with one blank line between
            // the groups only when both lists are non-empty.
            System.Text.StringBuilder TemplateModel = new System.Text.StringBuilder();

            if (PortInfos.Count != 0)
            {
                foreach (var p in PortInfos)
                {
                    TemplateModel.Append(PortObjInit(p));
                }
                if (AnalogInfos.Count != 0)
                {
                    TemplateModel.Append("\r\n");
                }
            }
            if (AnalogInfos.Count != 0)
            {
                foreach (var p in AnalogInfos)
                {
                    TemplateModel.Append(AnalogPortObjInit(p));
                }
            }

            // Starts as null. C# string concatenation treats null as empty, so with every flag off
            // the method returns just the port statements.
            string comObjTemplate = null;
            if (EnableAdvancedCommands)
            {
                // Each feature is constructed with the generated controller (this) as its argument
                // and then passed to Add, so its statement pair must keep this order.
                comObjTemplate += "\r\n" +
                   "\t\t\tAdvancedCommands = new AdvancedCommands(this);\r\n";
                comObjTemplate += "\t\t\tAdd(AdvancedCommands);\r\n";
            }

            if (EnableCommunicationCycle)
            {
                comObjTemplate += "\r\n" +
                   "\t\t\tCommunicationCycle = new CommunicationCycle(this);\r\n";
                comObjTemplate += "\t\t\tAdd(CommunicationCycle);\r\n";
            }

            if (EnableDrill)
            {
                comObjTemplate += "\r\n" +
                   "\t\t\tDrillTap = new DrillTap(this);\r\n";
                comObjTemplate += "\t\t\tAdd(DrillTap);\r\n";
            }

            if (EnableEXFlyCut)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tFlyCut = new EXFlyCut(this);\r\n";
                comObjTemplate += "\t\t\tAdd(FlyCut);\r\n";
            }

            if (EnableDemarcateCurve)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tDemarcateCurve = new DemarcateCurve(this);\r\n";
                comObjTemplate += "\t\t\tAdd(DemarcateCurve);\r\n";
            }

            if (EnableFollowParaSet)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tFollow = new Follow(this);\r\n";
                comObjTemplate += "\t\t\tAdd(Follow);\r\n";
            }

            if (EnableHoldTime)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tHoldTime = new HoldTime(this);\r\n";
                comObjTemplate += "\t\t\tAdd(HoldTime);\r\n";
            }

            if (EnableLambdaPLC)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tLambdaPlc = new LambdaPLC(this);\r\n";
                comObjTemplate += "\t\t\tAdd(LambdaPlc);\r\n";
            }

            if (EnableLatch)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tLatch = new Latch(this);;\r\n";
                comObjTemplate += "\t\t\tAdd(Latch);\r\n";
            }

            if (EnableLDFlyCut)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tLDFlyCut = new LDFlyCut(this);\r\n";
                comObjTemplate += "\t\t\tAdd(LDFlyCut);\r\n";
            }

            if (EnableMinPulseWidth)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tMinPulseWidth = new MinPulseWidth(this);\r\n";
                comObjTemplate += "\t\t\tAdd(MinPulseWidth);\r\n";
            }

            if (EnablePWMLOCK)
            {
                comObjTemplate += "\n" +
                    "\t\t\tPWMLOCK = new PWMLOCK(this);\n";
                comObjTemplate += "\t\t\tAdd(PWMLOCK);\n";
            }

            if (EnablePortConfig)
            {
                // #PORTNUM is substituted across the accumulated feature text right after it is
                // appended. Only this line contains the placeholder, so PortNum 16 yields new
                // PortConfig(this, 16).
                comObjTemplate += "\r\n" +
                    "\t\t\tPortConfig = new PortConfig(this, #PORTNUM);\r\n";
                comObjTemplate += "\t\t\tAdd(PortConfig);\r\n";

                comObjTemplate = comObjTemplate.Replace("#PORTNUM", PortNum.ToString());
            }

            if (EnableReadAbsEncoder)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tAbsEncoder = new AbsEncoder(this);\r\n";
                comObjTemplate += "\t\t\tAdd(AbsEncoder);\r\n";
            }

            if (EnableRS232)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tRS232 = new RS232(this);\r\n";
                comObjTemplate += "\t\t\tAdd(RS232);\r\n";
            }

            if (EnableSendTotalPulse)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tSendTotalPulse = new SendTotalPulse(this);\r\n";
                comObjTemplate += "\t\t\tAdd(SendTotalPulse);\r\n";
            }

            if (EnablePWM)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tPWM = new PWM(this);\r\n";
                comObjTemplate += "\t\t\tAdd(PWM);\r\n";
            }

            if (EnableBuzzer)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tBuzzer = new Buzzer(this);\r\n";
                comObjTemplate += "\t\t\tAdd(Buzzer);\r\n";
            }

            if (EnableFnFlag)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tFnFlag = new FnFlag(this);\r\n";
                comObjTemplate += "\t\t\tAdd(FnFlag);\r\n";
            }

            if (EnablePSO)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tPSOProc = new PSOProc(this);\r\n";
                comObjTemplate += "\t\t\tAdd(PSOProc);\r\n";
            }

            if (EnableFlyCutDiagnosis)
            {
                comObjTemplate += "\r\n" +
                    "\t\t\tFlyCutDiagnosis = new FlyCutDiagnosis(this);\r\n";
                comObjTemplate += "\t\t\tAdd(FlyCutDiagnosis);\r\n";
            }

            // Feature statements always follow the port statements.
            return TemplateModel.ToString() + comObjTemplate;
        }

        /// <summary>
        /// 单个输入输出端口对象初始化
        /// </summary>
        private string PortObjInit(BitPortInfo port)
        {
            // The placeholders are filled in a fixed order. #ATTR must be replaced before #INDEX,
            // because for inputs the #ATTR value itself contains #INDEX.
            string strTemplate = "\t\t\t#NAME_Obj = new #PORTTYPE(this, \"#NAME_Obj\", #LATCH, #CONFIG, #ADDR, #ATTR);\r\n";
            if (port.IsPlcPort)
            {
                // Worked case: a PLC port at Addr 30 becomes InterBitPort, and at Addr 80 it
                // becomes InterDMBitPort. The same threshold is used in PortInit, so the declared
                // type and the created type agree.
                strTemplate = port.Addr < 50 ? strTemplate.Replace("#PORTTYPE", "InterBitPort") : strTemplate.Replace("#PORTTYPE", "InterDMBitPort");
                strTemplate = strTemplate.Replace("#BASE", "pMBase");
            }
            else
            {
                strTemplate = port.IsOutPort ? strTemplate.Replace("#PORTTYPE", "OutBitPort") : strTemplate.Replace("#PORTTYPE", "InBitPort");
            }
            // #NAME also matches inside #NAME_Obj, so a port named X0 yields both the variable
            // X0_Obj and the string literal "X0_Obj".
            strTemplate = strTemplate.Replace("#NAME", port.Name);
            strTemplate = strTemplate.Replace("#LATCH", port.LatchNo.ToString());
            strTemplate = strTemplate.Replace("#CONFIG", port.PortConfigNo.ToString());
            strTemplate = strTemplate.Replace("#ADDR", port.Addr.ToString());
            // An input X0 with latch 0, config 1 and addr 3 becomes: X0_Obj = new InBitPort(this,
            // "X0_Obj", 0, 1, 3, m_pInPortAttributes + 3);
            strTemplate = port.IsOutPort ? strTemplate.Replace("#ATTR", "null") : strTemplate.Replace("#ATTR", "m_pInPortAttributes + #INDEX");
            strTemplate = strTemplate.Replace("#INDEX", port.Index.ToString());
            return strTemplate;
        }

        /// <summary>
        /// 模拟量端口对象初始化
        /// </summary>

        private string AnalogPortObjInit(AnalogPortInfo port)
        {
            // Three constructor shapes exist. DOUBLE uses 8 arguments, or 10 when either Int64
            // bound is nonzero. INT always uses 10 with Int64 bounds. Every other type uses 10
            // with unsigned bounds.
            if (port.Dt == DATATYPE.DOUBLE)
            {
                string template = "\t\t\t#NAME_Obj = new #PORTTYPE(this, \"#NAME_Obj\", #INDEX, #OFFSET, #LENGTH, #SIGN, #MINDOUBLE, #MAXDOUBLE);\r\n";
                // Example: a DOUBLE port added through AddAnalogPort with maxUint64 1000 gets
                // MaxInt64 1000, so this longer form is chosen and 0, 1000 precede the double
                // bounds.
                if (port.MinInt64 != 0 || port.MaxInt64 != 0)
                {
                    template= "\t\t\t#NAME_Obj = new #PORTTYPE(this, \"#NAME_Obj\", #INDEX, #OFFSET, #LENGTH, #SIGN, #MININT, #MAXINT, #MINDOUBLE, #MAXDOUBLE);\r\n";
                    template=template.Replace("#MININT", port.MinInt64.ToString());
                    template=template.Replace("#MAXINT", port.MaxInt64.ToString());
                }
                template = port.IsOutPort ? template.Replace("#PORTTYPE", "OutAnalogPort") : template.Replace("#PORTTYPE", "InAnalogPort");
                template = template.Replace("#NAME", port.Name);
                template = template.Replace("#INDEX", port.Index.ToString());
                template = template.Replace("#OFFSET", port.Offset.ToString());
                template = template.Replace("#LENGTH", port.Length.ToString());
                template = template.Replace("#SIGN", port.Sign.ToString().ToLower());
                template = template.Replace("#MINDOUBLE", port.MinDouble.ToString());
                template = template.Replace("#MAXDOUBLE", port.MaxDouble.ToString());
                return template;

            }

            // Reached only for non-DOUBLE ports. INT ports from AddIntAnalogPort carry real Int64
            // bounds here, and their double bounds are emitted as 0.
            if (port.Dt == DATATYPE.INT)
            {
                string template = "\t\t\t#NAME_Obj = new #PORTTYPE(this, \"#NAME_Obj\", #INDEX, #OFFSET, #LENGTH, #SIGN, #MININT, #MAXINT, #MINDOUBLE, #MAXDOUBLE);\r\n";
                template = port.IsOutPort ? template.Replace("#PORTTYPE", "OutAnalogPort") : template.Replace("#PORTTYPE", "InAnalogPort");
                template = template.Replace("#NAME", port.Name);
                template = template.Replace("#INDEX", port.Index.ToString());
                template = template.Replace("#OFFSET", port.Offset.ToString());
                template = template.Replace("#LENGTH", port.Length.ToString());
                template = template.Replace("#SIGN", port.Sign.ToString().ToLower());
                template = template.Replace("#MININT", port.MinInt64.ToString());
                template = template.Replace("#MAXINT", port.MaxInt64.ToString());
                template = template.Replace("#MINDOUBLE", port.MinDouble.ToString());
                template = template.Replace("#MAXDOUBLE", port.MaxDouble.ToString());
                return template;
            }

            else
            {
                // Covers SHORT, USHORT, UINT and FLOAT. The placeholders differ from the INT
                // branch, but the argument positions are the same.
                string template = "\t\t\t#NAME_Obj = new #PORTTYPE(this, \"#NAME_Obj\", #INDEX, #OFFSET, #LENGTH, #SIGN, #MINUINT64, #MAXUINT64, #MINDOUBLE, #MAXDOUBLE);\r\n";
                template = port.IsOutPort ? template.Replace("#PORTTYPE", "OutAnalogPort") : template.Replace("#PORTTYPE", "InAnalogPort");
                template = template.Replace("#NAME", port.Name);
                template = template.Replace("#INDEX", port.Index.ToString());
                template = template.Replace("#OFFSET", port.Offset.ToString());
                template = template.Replace("#LENGTH", port.Length.ToString());
                template = template.Replace("#SIGN", port.Sign.ToString().ToLower());
                template = template.Replace("#MINUINT64", port.MinUint64.ToString());
                template = template.Replace("#MAXUINT64", port.MaxUint64.ToString());
                template = template.Replace("#MINDOUBLE", port.MinDouble.ToString());
                template = template.Replace("#MAXDOUBLE", port.MaxDouble.ToString());
                return template;
            }

        }

        /// <summary>
        /// 单个输入输出端口属性
        /// </summary>
        private string PortInit(BitPortInfo port)
        {
            #region 模板字符串
            // Generates an attributed backing property (#NAME_Obj) plus a typed wrapper property
            // (#NAME) that reads and writes through it.
            string template = @"
        [BitPortAttr(#POLARITY, #FILTER, #DEFAULTPOLARITY, IsVisibility = #VISIBILITY)]
        public #PORTTYPE #NAME_Obj { get; #SET; }
        public #TYPE #NAME
        {
            get { return #NAME_Obj.#VALUE; }
            #SETCONTENT
        }";
            #endregion
            if (port.IsPlcPort)
            {
                // For PLC ports the Addr threshold picks the backing type, the member accessed
                // (Value or InternalValue) and the wrapper type (bool or int). Addr 80 yields an
                // int property over InternalValue.
                template = port.Addr < 50 ? template.Replace("#PORTTYPE", "InterBitPort") : template.Replace("#PORTTYPE", "InterDMBitPort");
                // The setter text inserts #NAME and #VALUE, so it must be placed before those
                // placeholders are replaced.
                template = template.Replace("#SETCONTENT", "set { #NAME_Obj.#VALUE = value;}");
                template = port.Addr < 50 ? template.Replace("#VALUE", "Value") : template.Replace("#VALUE", "InternalValue");
                template = port.Addr < 50 ? template.Replace("#TYPE", "bool") : template.Replace("#TYPE", "int");
            }
            else
            {
                template = port.IsOutPort ? template.Replace("#PORTTYPE", "OutBitPort") : template.Replace("#PORTTYPE", "InBitPort");
                // Non-PLC inputs get an empty private setter, so the generated wrapper is
                // effectively read-only. Outputs write straight through to the port's Value.
                template = port.IsOutPort ? template.Replace("#SETCONTENT", "set { #NAME_Obj.Value = value;}") : template.Replace("#SETCONTENT", "private set { }");
                template = template.Replace("#VALUE", "Value");
                template = template.Replace("#TYPE", "bool");
            }
            // #SET is a prefix of #SETCONTENT. This replacement must stay after the #SETCONTENT
            // replacements, or it would turn that placeholder into "setCONTENT".
            template = port.IsOutPort ? template.Replace("#SET", "set") : template.Replace("#SET", "private set");
            template = template.Replace("#NAME", port.Name);
            template = template.Replace("#POLARITY", port.IsSetPolarity.ToString().ToLower());
            template = template.Replace("#FILTER", port.IsSetFilter.ToString().ToLower());
            template = template.Replace("#DEFAULTPOLARITY", port.DefaultPolarity.ToString().ToLower());
            template = template.Replace("#VISIBILITY", port.IsVisibility.ToString().ToLower());
            return template;
        }

        /// <summary>
        /// 模拟量属性
        /// </summary>
        private string AnalogPortInit(AnalogPortInfo port)
        {
            #region 模板字符串
            string template;
            if (port.IsOutPort)
            {
                // The generated getter for an output returns the port value only when Online is
                // true, and returns 0 of the target type otherwise. The setter writes regardless.
                template = @"
        public #TYPE #NAME
        {
            get { return Online ? (#TYPE)#NAME_Obj.#TV : (#TYPE)0; }
            set { #NAME_Obj.#TV = value; }
        }
        public OutAnalogPort #NAME_Obj { get; set; }";
            }
            else
            {
                // The port named exactly "Mode" is special-cased. Instead of a typed value it
                // exposes five bool properties, each comparing the low four bits of the raw value.
                // For example, a raw value of 0x1C masks to 0x0C, so HomeMode is true.
                if (port.Name == "Mode")
                {
                    template = @"
        public InAnalogPort Mode_Obj{ get; private set;}";
                    template += @"
        public bool HomeMode { get { return (Mode_Obj.Int64Value & 0x0F) == 0x0C; } private set { throw new Exception(""输入端口，无法设置!""); } }";
                    template += @"
        public bool JogMode { get { return (Mode_Obj.Int64Value & 0x0F) == 0x01; } private set { throw new Exception(""输入端口，无法设置!""); } }";
                    template += @"
        public bool AutoMode { get { return (Mode_Obj.Int64Value & 0x0F) == 0x00; } private set { throw new Exception(""输入端口，无法设置!""); } }";
                    template += @"
        public bool HWMode { get { return (Mode_Obj.Int64Value & 0x0F) == 0x03; } private set { throw new Exception(""输入端口，无法设置!""); } }";
                    template += @"
        public bool IncMode { get { return (Mode_Obj.Int64Value & 0x0F) == 0x04; } private set { throw new Exception(""输入端口，无法设置!""); } }";
                }
                else
                {
                    template = @"
        public InAnalogPort #NAME_Obj{ get; private set;}
        public #TYPE #NAME { get { return (#TYPE)#NAME_Obj.#TV; } }";
                }
            }
            #endregion

            // The Mode text contains none of #NAME, #TYPE or #TV, so these replacements leave it
            // unchanged.
            template = template.Replace("#NAME", port.Name);
            // Example: a UINT input named Speed becomes public uint Speed { get { return
            // (uint)Speed_Obj.Int64Value; } }.
            template = template.Replace("#TYPE", port.Dt.ToString().ToLower());
            // DOUBLE reads DoubleValue and FLOAT reads RealFloatValue. All integer types read
            // Int64Value and rely on the generated cast to narrow it.
            if (port.Dt == DATATYPE.DOUBLE)
            {
                template = template.Replace("#TV", "DoubleValue");
            }
            else if (port.Dt == DATATYPE.FLOAT)
            {
                template = template.Replace("#TV", "RealFloatValue");
            }
            else
            {
                template = template.Replace("#TV", "Int64Value");
            }

            // An extra ushort view is appended after the replacements, so it uses literal names.
            // It exists only for a port named exactly "AVC", in either direction.
            if (port.Name == "AVC")
            {
                template += @"
        public ushort AVC_Raw
        {
            get { return Online ? (ushort)AVC_Obj.Int64Value : (ushort)0; }
            set { AVC_Obj.Int64Value = value; }
        }";
            }
            return template;
        }

        /// <summary>
        /// 端口实体生成方法（SetPortEmulate）
        /// </summary>
        public string SetPortEmulate()
        {
            // The generated method looks up the property named by port through reflection and
            // casts it to BitPort. EMULATE_NULL clears Emulate, EMULATE_ON sets it to true, and
            // any other state sets false. Any lookup or cast failure is rethrown with the port
            // name added.
            return @"
        public override void SetPortEmulate(string port, Controller.EMULATE_STATE emulate)
        {
            try
            {
                var obj = GetType().GetProperty(port).GetValue(this, null);
                BitPort bitport = (BitPort)obj;
                if (Controller.EMULATE_STATE.EMULATE_NULL == emulate)
                {
                    bitport.Emulate = null;
                }
                else
                {
                    bitport.Emulate = (Controller.EMULATE_STATE.EMULATE_ON == emulate);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(""设置"" + port + ""失败，"" + ex.Message);
            }
        }";
        }

        /// <summary>
        /// 端口实体生成方法（GetBitPort）
        /// </summary>
        public string GetBitPort()
        {
            // Unlike SetPortEmulate, this generated lookup appends "_Obj", so callers pass the
            // wrapper name (e.g. "X0") and get back its backing port object.
            return @"
        public override BitPort GetBitPort(string port)
        {
            try
            {
                var obj = GetType().GetProperty(port + ""_Obj"").GetValue(this, null);
                BitPort bitport = (BitPort)obj;
                return bitport;
            }
            catch (Exception ex)
            {
                throw new Exception(""设置"" + port + ""失败，"" + ex.Message);
            }
        }";
        }

        /// <summary>
        /// 端口实体生成方法（GetPortOffset）
        /// </summary>
        public string GetPortOffset()
        {
            // The generated method returns -1 when the class has no property of that name, or when
            // the name does not start with X or Y. Otherwise it looks up name + "_Obj" in
            // PortOffset and returns -1 if that key is absent.
            return @"
        public override int GetPortOffset(string portName)
        {
            if (GetType().GetProperty(portName) == null)
                return -1;

            if (portName.StartsWith(""X"") || portName.StartsWith(""Y""))
            {
                string name = portName + ""_Obj"";
                if (PortOffset.ContainsKey(name))
                {
                    return PortOffset[name];
                }
            }

            return -1;
        }";
        }


        /// <summary>
        /// 端口前序-基址映射
        /// </summary>
        /// <param name="inOffset">X的基址</param>
        /// <param name="outOffset">Y的基址</param>
        public string PortPrefixBases(int inOffset, int outOffset)
        {
            // Emits a lazily built static dictionary: on first access it maps "X" to the input
            // base and "Y" to the output base, and later accesses reuse it.
            string proBaseTemplate = @"
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    portPrefixBases.Add(""X"", #INOFFSET);
                    portPrefixBases.Add(""Y"", #OUTOFFSET);
                }

                return portPrefixBases;
            }
        }
        private static Dictionary<string, int> portPrefixBases = null;";

            // Example: inOffset 0 and outOffset 100 produce Add("X", 0) and Add("Y", 100) in the
            // generated getter.
            return proBaseTemplate.Replace("#INOFFSET", inOffset.ToString()).Replace("#OUTOFFSET", outOffset.ToString());
        }
    }

}

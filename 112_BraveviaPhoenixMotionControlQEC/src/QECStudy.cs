using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Bravevia.Phoenix.Framework;
using ControllerApp;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.Localization;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.MotionControl.QEC
{
    /// <summary>
    /// 循圆学习引擎
    /// </summary>
    public class QECStudy : IDisposable
    {
        #region private Const
        /// <summary>
        /// Number of compensation slots: each of the two axes has one slot per travel direction.
        /// Arrays sized by this hold four entries, indexed either in eigen-value order or in
        /// parameter-slot order (see eigenValueMap).
        /// </summary>
        private const int QUARDRANTS = 4;
        /// <summary>
        /// Number of axes in the studied plane. The speed lists interleave one horizontal and one
        /// vertical sample per time step, so sample k of an axis sits at k * DIMENSIONS plus 0 or
        /// 1.
        /// </summary>
        private const int DIMENSIONS = 2;
        private const double COMP_LENGTH_STEP = 0.05;
        /// <summary>
        /// Amount added to a slot's DelayTime per call of SelectQECDelayTime. With MAX_DELAY that
        /// search gives up once the delay passes 0.03, after about thirty increments.
        /// </summary>
        private const double DELAY_TIME_STEP = 0.001;   
        private const double MAX_DELAY = 0.03;
        private const double MAX_RATIO = 3;
        /// <summary>
        /// Cap on runs within one main tuning step. Every Adjust method closes each still-open
        /// quadrant with its accepted values when curStepTimes reaches exactly this count.
        /// </summary>
        private const int STEP_MAX_TIME = 30;
        /// <summary>
        /// Rise-time increment for the first rise-time search in AdjustRiseTimeFirst;
        /// RISE_TIME_STEPT2 plays the same part in the second search.
        /// </summary>
        private const int RISE_TIME_STEPT1 = 2;
        private const int RISE_TIME_STEPT2 = 2;
        private const int RISE_TIME_STEPT3 = 1;
        /// <summary>
        /// Compensation-value increment for the precheck, for the first compensation search, and
        /// for the larger moves made when the second rise-time search hands over to the second
        /// compensation search.
        /// </summary>
        private const double SPD_FEED_VALUE_STEP = 0.2;
        /// <summary>
        /// Finer compensation-value increment for the second compensation search.
        /// GetSpdFeedinitParam also uses it as the lower bound of an estimated AttenuationTConst.
        /// </summary>
        private const double SPD_FEED_VALUE_STEP2 = 0.1;
        private const double SPD_FEED_CONST_STEP = 1;
        /// <summary>
        /// A quadrant counts as finished when MaxErr minus MinErr is at most this and the larger of
        /// FirstPeekErr and SndPeekErr is at most SHARP_ERROR_LIMIT. A set copied from the partner
        /// quadrant is kept under a looser range limit of 1.5e-3.
        /// </summary>
        private const double DELTA_ERROR_LIMIT = 1e-3;
        private const double SHARP_ERROR_LIMIT = 2e-4;
        /// <summary>
        /// Time window in control-cycle units. Divided by controlCycle it gives revIndex, the
        /// number of leading samples skipped and the look-ahead used to confirm a feedback-speed
        /// reversal in GetSpdFeedinitParam. It is also the value an estimated AttenuationTConst of
        /// 20 or more is reset to.
        /// </summary>
        private const double REV_JUDGE_TIME = 10;
        /// <summary>
        /// Collection file name, combined with the configuration directory. The monitor writes this
        /// file during a run, and GetQECFeedPos and GetQECSpdData read it back after the run.
        /// </summary>
        private const string DATA_FILENAME = "qecs.whadr";
        /// <summary>
        /// Column count of each logData row. Rows are copied into a double[count, LOGDATA_CHLS]
        /// array before every native call, so each row must hold at least this many values.
        /// </summary>
        private const int LOGDATA_CHLS = 6;
        #endregion

        #region private Variable
        /// <summary>
        /// Positions of the two studied axes within motion.OwnerChannel.Axes; horizontal defaults
        /// to 0 and vertical to 1. SetQECParamter and GenerateSynString turn each into the owner
        /// slots index * 2 and index * 2 + 1.
        /// </summary>
        private int horizontalAxisIndex,verticalAxisIndex=1;
        /// <summary>
        /// Consecutive failures to get eigen values from the native library. It is reset on every
        /// success, and the third failure in a row makes AdjustSpdFeedParam return false, which
        /// ends the study.
        /// </summary>
        private int getEigenErrTimes = 0;
        /// <summary>
        /// Runs made within the current main step. Every pass through SpdFeed_RunStudyFile
        /// increments it and ResetSpdFeedAdjFlag zeroes it when a step starts; the Adjust methods
        /// compare it with STEP_MAX_TIME.
        /// </summary>
        private int curStepTimes = 0;
        /// <summary>
        /// Run count of the previous step, used only in the progress log printed when the main step
        /// changes.
        /// </summary>
        private int lastStepFinishedTimes = 0;
        /// <summary>
        /// Control cycle set by SetT. GetSpdFeedinitParam multiplies sample counts by it to get
        /// times, and StartStudy rounds it into keepTimeStep.
        /// </summary>
        private double controlCycle = 1;
        private double minSpeed = 0;
        private double maxSpeed = 0;
        private double minRadius = 0;
        private double maxRadius = 0;
        /// <summary>
        /// Set when the study enters SpdFeed_StartStudy and stored as the date of every error
        /// record made during that study, so all records of one study share one timestamp.
        /// </summary>
        private DateTime curDate = new DateTime();
        private double curStudySpeed = 0.0;
        private double curStudyRadius = 0.0;
        /// <summary>
        /// Reference speed for CaluArcLimitSpeed; a larger value raises the speed allowed at each
        /// radius.
        /// </summary>
        private double refMaxSpeed = 3000;
        /// <summary>
        /// Per eigen quadrant. ResetSpdFeedAdjFlag sets 100 as a not-yet-set marker. The first time
        /// an upward rise-time trial widens the error range, the reference range before it is
        /// stored here. The TOUP sub-states then refuse trials whose range reaches this value plus
        /// 5e-4.
        /// </summary>
        private double[] lastMaxDelta = new double[QUARDRANTS];
        /// <summary>
        /// False until the first run of a radius and speed has been analysed. While it is false,
        /// AdjustSpdFeedParam searches the error areas and estimates starting parameters instead of
        /// running a tuning step.
        /// </summary>
        private bool isFindCompensateArea = false;
        /// <summary>
        /// Set only when the sweep reaches its end; the finishing state reads it to log success.
        /// </summary>
        private bool isStudySucceed = false;
        private string qecStudyCode = string.Empty;
        private string qecTableFile = string.Empty;
        /// <summary>
        /// Message from the last failed RunFrame; RunFrame and StartStudy clear it.
        /// </summary>
        private string error = string.Empty;
        /// <summary>
        /// Maps an eigen-value quadrant index i to its parameter slot: quadrant 0 is tuned through
        /// slot 3, 1 through 0, 2 through 2 and 3 through 1. finished, isStepFinished, minorStep
        /// and curEigenValue are indexed by i; parameter arrays are indexed by eigenValueMap[i].
        /// </summary>
        private readonly int[] eigenValueMap = new int[] { 3, 0, 2, 1 };
        /// <summary>
        /// Inverse of eigenValueMap: for a parameter slot it gives the eigen quadrant.
        /// GetSpdFeedinitParam uses it to read finished[qecParamMap[slot]] while filling slots.
        /// </summary>
        private readonly int[] qecParamMap = new int[] { 1, 3, 2, 0 };
        private int[] sndLimitTimes=new int[QUARDRANTS];
        /// <summary>
        /// Amount KeepTime grows per keep-time trial. StartStudy sets it to controlCycle plus 0.01,
        /// rounded down, so a cycle of 2 gives 2 and a cycle of 1.995 also gives 2.
        /// </summary>
        private int keepTimeStep=3;
        /// <summary>
        /// Reference speeds from GetQECSpdData, interleaved horizontal then vertical per sample.
        /// fspdData holds the feedback speeds in the same layout, and GetSpdFeedinitParam treats
        /// the difference between the two as the speed error.
        /// </summary>
        private List<double> cspdData;
        private List<double> fspdData;
        /// <summary>
        /// QEC parameter object this study writes to. It is indexed by owner slot, and its IsQecOn
        /// and Save flags are set whenever parameters are pushed.
        /// </summary>
        private QEC owner=null;
        private Auto motion;
        private ControllerApp.Monitor monitor;
        private StudyState studyState;
        /// <summary>
        /// Start point passed to the code generators and added to every reconstructed feedback
        /// position.
        /// </summary>
        private Point2D startPos;
        private DataRecorderNative dataNative;
        private QECCodeGenerator codeGenerator;
        private QECImportNative qecNative;
        /// <summary>
        /// Outcome of GenerateQECTable: Generating while it runs, then Succeed or Failed.
        /// </summary>
        private QECTableResult result;
        /// <summary>
        /// mainStep selects which tuning method runs after the next measurement. lastStep remembers
        /// the step last logged, with ADJ_INVALID marking a fresh radius and speed, so each step
        /// change is logged once.
        /// </summary>
        private ADJ_SPDFEED_STEP mainStep;
        private ADJ_SPDFEED_STEP lastStep;
        /// <summary>
        /// Feedback positions of the last run, rebuilt by GetQECFeedPos. Every native analysis call
        /// copies this list, and an empty list makes those calls fail.
        /// </summary>
        private List<Pos2D> feedPos;
        /// <summary>
        /// Rows the code generator fills together with the study code; they are passed with the
        /// positions to every native analysis call.
        /// </summary>
        private List<double[]> logData;
        /// <summary>
        /// Tells SpdFeed_RunStudyFile which collection to start. The first run of each radius and
        /// speed also records speeds; later runs record positions only.
        /// </summary>
        private COLLECT_DATA_TYPE collectDataType;
        /// <summary>
        /// Paths of the parameter and error files, set by SetRecordFilePath and
        /// SetRecordErrorFilePath. While a path is null, reads and writes of that file return
        /// SPD_File_OpenFailed.
        /// </summary>
        private string studyDataFile;
        private string errorDataFile;
        /// <summary>
        /// Monitor option used as the reference speed for each of the two axes. The constructor and
        /// SetReferSpeedMonOpt set it to MON_CSPD.
        /// </summary>
        private MON_OPTION[] referSpeedOpt;
        /// <summary>
        /// Progress counters for GetStudyRatio. totalSteps budgets ten steps per radius and speed.
        /// finishedSteps grows by one per completed tuning stage and is rounded up to the next
        /// multiple of ten when a radius and speed finishes.
        /// </summary>
        private int finishedSteps = 0, totalSteps = 0;
        /// <summary>
        /// True when the next SpdFeed_CycleStart pass is the first of a study; that pass keeps the
        /// minimum radius and picks the starting speed instead of advancing.
        /// </summary>
        private bool isFirst=true;
        /// <summary>
        /// Names for the progress log, looked up by the integer value of mainStep or lastStep.
        /// Every step value that can be logged needs an entry at that position.
        /// </summary>
        private string[] stepName = new string[] { "", "CalInitPm", "PreCheck", 
            "RiseType", "FstRiseT", "FstCmp", "SndRiseT", "SndCmp", "ThdRiseT", "KeepT", "AT" };
        private bool[] adjustOK;
        /// <summary>
        /// Per eigen quadrant: true once the quadrant is done with the current main step and has
        /// left the trial and minorStep that the next step will start from.
        /// </summary>
        private bool[] isStepFinished = new bool[QUARDRANTS];
        /// <summary>
        /// Per eigen quadrant: true once the quadrant meets the error limits or was closed at the
        /// run cap. It holds across main steps until the next radius and speed, and finished
        /// quadrants are rerun with their accepted values.
        /// </summary>
        private bool[] finished = new bool[QUARDRANTS];
        /// <summary>
        /// Partner quadrant used for copying: 0 pairs with 2 and 1 with 3. When a quadrant's
        /// partner has finished, AdjustSpdFeedParam tries the partner's parameters on it once.
        /// </summary>
        private readonly int[] axisDirMap = new int[] { 2, 3, 0, 1 };
        /// <summary>
        /// isHasMapped limits that copy to once per radius and speed. isNowMapped marks that the
        /// run just measured used a copied set, so the next Adjust call judges the copy before
        /// doing anything else.
        /// </summary>
        private bool[] isHasMapped = new bool[QUARDRANTS];
        private bool[] isNowMapped = new bool[QUARDRANTS];
        /// <summary>
        /// Position ratios of the horizontal and vertical feedback channels. GetQECFeedPos saves
        /// them and GetQECSpdData multiplies every speed sample by them, so positions must be read
        /// before speeds.
        /// </summary>
        private double[] speedCalcuFactor = new double[] { 1.0, 1.0 };
        /// <summary>
        /// Reference measurement of each eigen quadrant's accepted parameters. The Adjust methods
        /// compare each new measurement against it to decide whether a trial improved.
        /// </summary>
        private QECEigenValueGroup[] curEigenValue = new QECEigenValueGroup[QUARDRANTS];
        /// <summary>
        /// Reference and parameter set of a quadrant saved just before the partner copy, restored
        /// if the copied set fails the loosened limit.
        /// </summary>
        private QECEigenValueGroup[] tempEigenValue = new QECEigenValueGroup[QUARDRANTS];
        /// <summary>
        /// Accepted parameters in parameter-slot order. Each run uses a trial set built from these
        /// plus one change. A trial is adopted by updating this array, mostly only when the
        /// measurement shows an improvement.
        /// </summary>
        private QECParamGroup[] curQECParamGroup = new QECParamGroup[QUARDRANTS];
        private QECParamGroup[] tempCurQECParamGroup = new QECParamGroup[QUARDRANTS];
        /// <summary>
        /// Per eigen quadrant sub-state of the search, giving direction and stage. When a quadrant
        /// ends a main step, the value left here is the case the next main step's switch handles
        /// for it.
        /// </summary>
        private ADJ_SPDFEED_STEP[] minorStep=new ADJ_SPDFEED_STEP[QUARDRANTS];
        private ADJRATIO_STATE[] state = new ADJRATIO_STATE[QUARDRANTS];
        /// <summary>
        /// Stored parameter groups, kept sorted by radius and, within one radius, by speed.
        /// RecordCurStudyData keeps that order; GetParamGroup and GetStudyDataArea rely on it.
        /// </summary>
        private List<QECParamGroupEx> vecQECParamGroupEx = new List<QECParamGroupEx>();
        /// <summary>
        /// Stored error records in the same radius-then-speed order. Every access that reads or
        /// changes the list locks on it.
        /// </summary>
        private List<ArcQuadrantsError> arcQuadrantsErrorGroups = new List<ArcQuadrantsError>();
        #endregion

        #region public Event
        /// <summary>
        /// Raised from Major_IdleTick after the finishing state has written the files and detached
        /// from the timer, so handlers already see IsStudyFinish return true.
        /// </summary>
        public event QECStudyEventHandler QECStudyFinished;

        public delegate void QECStudyEventHandler();
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="owner"></param>
        public QECStudy(QEC owner)
        {
            // Creates the native wrappers and leaves the state at SpdFeed_StudyFinish, the only
            // state in which StartStudy accepts a new study.
            this.owner = owner;
            this.codeGenerator = new QECCodeGenerator();
            this.qecNative = new QECImportNative();
            this.dataNative = new DataRecorderNative();
            this.startPos = new Point2D();
            this.logData = new List<double[]>();
            this.feedPos = new List<Pos2D>();
            this.cspdData = new List<double>();
            this.fspdData = new List<double>();
            this.adjustOK = new bool[QUARDRANTS];
            // Both axes start with the commanded speed as their reference speed.
            this.referSpeedOpt = new MON_OPTION[] { MON_OPTION.MON_CSPD, MON_OPTION.MON_CSPD };
            this.studyState = StudyState.SpdFeed_StudyFinish;
            this.result = QECTableResult.Idle;
            this.minSpeed = 0;
            this.maxSpeed = 0;
            this.curStudySpeed = 0;
            this.refMaxSpeed = 3000;
            this.getEigenErrTimes = 0;
            this.minRadius = 0;
            this.maxRadius = 0;
            this.curStudyRadius = 0;
            this.curDate=new DateTime();
            this.controlCycle = 1;
            this.isFindCompensateArea = false;
            this.qecStudyCode = string.Empty;
            this.error = string.Empty;
            this.qecTableFile = string.Empty;
            this.isStudySucceed = false;
            this.finishedSteps = 0;
            this.totalSteps = 0;           
        }

       /// <summary>
       /// 初始化循圆学习引擎
       /// </summary>
       /// <param name="motion"></param>
       /// <param name="monitor"></param>
        public void Initialization(Auto motion, ControllerApp.Monitor monitor)
        {           
            // Every run, collection and frame command uses both references, so this must be called
            // before StartStudy or RunFrame.
            this.motion = motion;
            this.monitor = monitor;
        }

        /// <summary>
        /// 设置参考最大速度
        /// </summary>
        /// <param name="refMaxSpeed"></param>
        public void SetRefMaxSpeed(double refMaxSpeed)
        {
            // CaluArcLimitSpeed reads this each time it runs. Changing it during a study shifts
            // the speeds of later cycles but not the step budget computed at start.
            this.refMaxSpeed = refMaxSpeed;
        }

        /// <summary>
        /// 设置T值
        /// </summary>
        /// <param name="nT"></param>
        public void SetT(double nT)
        {
            // Also read when the study starts, to derive keepTimeStep, and by every
            // GetSpdFeedinitParam call.
            this.controlCycle = nT;
        }

        /// <summary>
        /// 将内部学习参数下载到运动控制器内核
        /// </summary>
        public void SetQECModelFactor()
        {
            // Logs the owner's three model ratios and hands them to the native library; this does
            // not depend on any study state.
            Log.Information(string.Format("设置过象限模型因子 ErrRatio: {0}, MaxErrIndexRatio: {1}, TrailRatio: {2}", owner.ErrRatio, owner.MaxErrIndexRatio, owner.TrailRatio));
            qecNative.SetQECModeFactor(owner.ErrRatio, owner.MaxErrIndexRatio, owner.TrailRatio);
        }

        /// <summary>
        /// 设置观察速度值
        /// </summary>
        /// <param name="servoType"></param>
        public void SetReferSpeedMonOpt(ServoType[] servoType)
        {
            // Only the first two entries of servoType are read. An entry of INVALID leaves that
            // axis's current option unchanged.
            for (int i = 0; i < DIMENSIONS; ++i)
            {
                if (servoType[i] != ServoType.INVALID)
                {
                    referSpeedOpt[i] = MON_OPTION.MON_CSPD;
                }
            }
        }

        /// <summary>
        /// 启动循圆学习
        /// </summary>
        /// <param name="minRadius"></param>
        /// <param name="maxRadius"></param>
        /// <param name="minSpeed"></param>
        /// <param name="maxSpeed"></param>
        /// <param name="startPos"></param>
        /// <returns></returns>
        public bool StartStudy(double minRadius, double maxRadius, double minSpeed, double maxSpeed, Point2D startPos)
        {
            // Clears any message left by an earlier RunFrame.
            error = string.Empty;
            // Radii and speeds must be positive and ordered. For example, minRadius 5 with
            // maxRadius 3, or a minSpeed of 0, is rejected before any state changes.
            if (minRadius <= 1e-10 || minRadius > maxRadius ||
                minSpeed <= 1e-10 || minSpeed > maxSpeed)
            {
                return false;
            }

            //如果当前正在学习中，就不允许再开启学习
            if (studyState != StudyState.SpdFeed_StudyFinish)
            {
                return false;
            }

            // Ranges are copied only after both checks pass, so a refused call leaves a running
            // study untouched.
            this.minRadius = minRadius;
            this.maxRadius = maxRadius;
            this.minSpeed = minSpeed;
            this.maxSpeed = maxSpeed;
            this.startPos = startPos;

            // keepTimeStep is taken from the control cycle here, so SetT must run before this
            // call.
            this.keepTimeStep = (int)(controlCycle + 0.01);
            // The state is set before the handler is attached, so the first tick already finds
            // SpdFeed_StartStudy.
            studyState = StudyState.SpdFeed_StartStudy;
            // The handler stays attached until the SpdFeed_StudyFinish case removes it.
            Runtime.Instance.Application.MajorTimer.IdleTick += Major_IdleTick;

            // Budget for GetStudyRatio, counted with the same radius and speed schedule that
            // SpdFeed_CycleStart follows.
            totalSteps = CaluTotalStudyStep();
            finishedSteps = 0;
            // Cleared so the finishing log reports a stop only if StopStudy is called during this
            // study.
            isStop = false;                    
            return true;
        }

        /// <summary>
        /// Set by StopStudy; the finishing state reads it to log a stop instead of a success.
        /// </summary>
        private bool isStop = false;
        /// <summary>
        /// 停止循圆学习
        /// </summary>
        /// <param name="filePath"></param>
        public void StopStudy(string filePath)
        {
            // Nothing to stop when no study is running.
            if (studyState == StudyState.SpdFeed_StudyFinish)
                return;
            // Cleanup is left to the next idle tick. The SpdFeed_StudyFinish case stops
            // collection, writes both files, detaches the handler and raises QECStudyFinished.
            studyState = StudyState.SpdFeed_StudyFinish;           
            // Asks the motion object to stop the running code.
            motion.Stop = true;
            isStop = true;                       
            // Collection stops at once here; the finishing tick calls StopCollect again.
            StopCollect();
        }

        /// <summary>
        /// 返回循圆学习是否完成
        /// </summary>
        /// <returns></returns>
        public bool IsStudyFinish()
        {
            // Also true before any study has started, because the constructor leaves the state
            // finished.
            return (this.State == StudyState.SpdFeed_StudyFinish);
        }

        /// <summary>
        /// 选择学习的轴对（横坐标轴、纵坐标轴的下标）
        /// </summary>
        public void SetOpt(int horizontalIndex, int verticalIndex)
        {
            // Goes through the properties so the code generator receives the same indices.
            HorizontalIndex = horizontalIndex;
            VerticalIndex = verticalIndex;
        }

        /// <summary>
        /// 横坐标轴下标
        /// </summary>
        public int HorizontalIndex
        {
            get { return this.horizontalAxisIndex; }
            // The generator gets the same index, so the circle code moves the axis whose data are
            // collected.
            set { this.horizontalAxisIndex = value; this.codeGenerator.HorizontalAxisIndex = value; }
        }

        /// <summary>
        /// 纵坐标轴下标
        /// </summary>
        public int VerticalIndex
        {
            get { return this.verticalAxisIndex; }
            set { this.verticalAxisIndex = value; this.codeGenerator.VerticalAxisIndex = value; }
        }

        /// <summary>
        /// 学习状态
        /// </summary>
        public StudyState State
        {
            get { return this.studyState; }
        }

        /// <summary>
        /// 运行平面边框
        /// </summary>
        /// <param name="maxRadius"></param>
        /// <param name="frameSpeed"></param>
        /// <param name="startPosition"></param>
        /// <returns></returns>
        public bool RunFrame(double maxRadius, double frameSpeed, Point2D startPosition)
        {
            // Clears any earlier message; on failure, error holds a localized text for the caller.
            error = string.Empty;
            string frameCode = string.Empty;
            // A false result and a blank code both count as failure.
            if (!codeGenerator.GenrateFrameCode(maxRadius, frameSpeed, startPosition, ref frameCode) ||
                string.IsNullOrWhiteSpace(frameCode))
            {
                error = Localizer.LS("QEC.GenFrameCodeFailed", "生成循圆走边框刀路失败，请检查设置参数是否正确！");
                return false;
            }

            // Loads the frame code and starts it. The study state is not touched, so this can run
            // while no study is active.
            motion.TaskInfo.Code = frameCode;
            motion.StartCode = true;
            return true;
        }

        /// <summary>
        /// 设置采集数据的文件路径
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool SetRecordFilePath(string filePath)
        {
            // Blank or null paths are refused. The stored path is used by every read and write of
            // the parameter file.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return false;
            }
            this.studyDataFile = filePath;
            return true;
        }

        /// <summary>
        /// 设置采集错误数据的文件路径
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool SetRecordErrorFilePath(string filePath)
        {
            // Only null is refused here, so an empty string is stored as the error file path.
            if (filePath == null)
            {
                return false;
            }
            this.errorDataFile = filePath;
            return true;
        }

        /// <summary>
        /// 获取指定半径以及指定速度下的QEC参数
        /// </summary>
        /// <param name="radius"></param>
        /// <param name="speed"></param>
        /// <param name="qecParamValue"></param>
        /// <returns></returns>
        public QECDATAINFO GetParamGroup(double radius, double speed, QECParamGroup[] qecParamValue)
        {
            // The defaults are written first, so every early return leaves them in the caller's
            // array. The array must have at least four elements.
            InitliazeSpdFeedParam(ref qecParamValue);
            // A zero or negative radius or speed is refused; the relative distances below divide
            // by both.
            if (radius <= 0 || speed <= 0)
            {
                return QECDATAINFO.SPD_RS_ConditionErr;
            }

            // An empty list is first filled from the parameter file. A missing or empty file
            // leaves it empty, and the defaults stand.
            int paramCount = vecQECParamGroupEx.Count;
            if (0 == paramCount)
            {
                QECDATAINFO ret = ReadParamGroupAll();
                if (QECDATAINFO.NoError != ret)
                {
                    return ret;
                }

                paramCount = vecQECParamGroupEx.Count;
                if (0 == paramCount)
                {
                    InitliazeSpdFeedParam(ref qecParamValue);
                    return QECDATAINFO.NoError;                   
                }
            }

            // Smallest stored speed. Speeds are sorted only within one radius, so the whole list
            // is scanned.
            double minNCSpeed = vecQECParamGroupEx[0].Speed;
            for (int i = 1; i < paramCount; ++i)
            {
                if (minNCSpeed > vecQECParamGroupEx[i].Speed)
                {
                    minNCSpeed = vecQECParamGroupEx[i].Speed;
                }
            }

            // Requests beyond the learned area fall back to defaults. That happens when the radius
            // is more than 1 above the largest stored radius (the last entry, by sort order), or
            // the speed is more than 250 below the smallest stored speed. With a smallest speed of
            // 1000, a request of 700 gets defaults and 800 gets a match.
            if (radius <= 0 || radius > vecQECParamGroupEx[paramCount - 1].Radius + 1
                || speed + 250 < minNCSpeed)
            {
                InitliazeSpdFeedParam(ref qecParamValue);
                return QECDATAINFO.NoError;
            }

            // Picks the nearest stored entry by squared relative difference in radius plus squared
            // relative difference in speed. For a request of radius 10 and speed 2000, an entry at
            // 8 and 2000 scores 0.04 and one at 10 and 1500 scores 0.0625, so the first wins. On a
            // tie the earlier entry is kept, because the comparison is strict.
            int curIndex = 0;
            double minIndex = 9999999;
            for (int i = 0; i < paramCount; ++i)
            {
                double rate1 = (radius - vecQECParamGroupEx[i].Radius) / radius;
                rate1 = Math.Pow(rate1, 2);

                double rate2 = (speed - vecQECParamGroupEx[i].Speed) / speed;
                rate2 = Math.Pow(rate2, 2);
                double curminIndex = rate1 + rate2;
                if (minIndex > curminIndex)
                {
                    minIndex = curminIndex;
                    curIndex = i;
                }
            }
            // Copies the chosen entry's four parameter structs into the caller's array.
            vecQECParamGroupEx[curIndex].ParamGroup.CopyTo(qecParamValue, 0);

            return QECDATAINFO.NoError;
        }

        /// <summary>
        /// 获取学习区域
        /// </summary>
        /// <param name="studyDataArea"></param>
        /// <returns></returns>
        public QECDATAINFO GetStudyDataArea(ref StudyDataArea studyDataArea)
        {
            // All four bounds are zeroed first, so every early return reports an empty area.
            studyDataArea.MinRadius = 0;
            studyDataArea.MaxRadius = 0;
            studyDataArea.MinSpeed = 0;
            studyDataArea.MaxSpeed = 0;

            int paramCount = vecQECParamGroupEx.Count;
            // Loads from the file when nothing is held in memory.
            if (0 == paramCount)
            {
                QECDATAINFO ret = ReadParamGroupAll();
                if (QECDATAINFO.NoError != ret)
                {
                    return ret;
                }
                paramCount = vecQECParamGroupEx.Count;
                if (0 == paramCount)
                {
                    return QECDATAINFO.NoError;
                }
            }

            // Radius bounds come from the first and last entries because the list is sorted by
            // radius. Speeds are sorted only inside one radius, so their bounds need the scan
            // below.
            studyDataArea.MinRadius = vecQECParamGroupEx[0].Radius;
            studyDataArea.MaxRadius = vecQECParamGroupEx[paramCount - 1].Radius;

            double minNCSpeed = vecQECParamGroupEx[0].Speed;
            double maxNCSpeed = vecQECParamGroupEx[0].Speed;
            for (int i = 1; i < paramCount; ++i)
            {
                if (minNCSpeed > vecQECParamGroupEx[i].Speed)
                {
                    minNCSpeed = vecQECParamGroupEx[i].Speed;
                }
                if (maxNCSpeed < vecQECParamGroupEx[i].Speed)
                {
                    maxNCSpeed = vecQECParamGroupEx[i].Speed;
                }
            }
            studyDataArea.MinSpeed = minNCSpeed;
            studyDataArea.MaxSpeed = maxNCSpeed;
            return QECDATAINFO.NoError;
        }

        /// <summary>
        /// 保存当前学习的参数
        /// </summary>
        /// <param name="radius"></param>
        /// <param name="speed"></param>
        /// <param name="qecParamValue"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public QECDATAINFO SaveCurParamGroup(double radius, double speed ,QECParamGroup[] qecParamValue,double[] error)
        {
            // Inserts or replaces the parameter group at this radius and speed in the sorted list.
            RecordCurStudyData(radius, speed, qecParamValue);
            ArcQuadrantsError arcQuadrantsError;
            // Unlike records made during a study, this one is stamped with the current time.
            arcQuadrantsError.CurDate = DateTime.Now;
            arcQuadrantsError.CurRadius = radius;
            arcQuadrantsError.CurSpeed = speed;
            arcQuadrantsError.ErrorValues = new double[QUARDRANTS];

            // The caller's error array is read in the same permuted order RecordArcQuandrantsError
            // uses for eigen values: ErrorValues[0] takes error[3], [1] takes error[0], [2] takes
            // error[2] and [3] takes error[1].
            for (int i = 0; i < QUARDRANTS; i++)
            {
                arcQuadrantsError.ErrorValues[i] = error[eigenValueMap[i]];
            }

            RecordArcQuandrantsError(arcQuadrantsError);
            // Both files are rewritten in full; the value returned is the result for the parameter
            // file.
            WriteErrorDataAll();
            return WriteParamGroupAll();
        }

        /// <summary>
        /// 清除存储的所有参数文件
        /// </summary>
        public void ClearAllStudyData()
        {
            // The memory list and the parameter file are cleared together, then the error data.
            // File.Delete raises no error for a missing file but needs the path to be set.
            vecQECParamGroupEx.Clear();
            File.Delete(studyDataFile);
            ClearArcQuandrantsError();
        }

        /// <summary>
        /// 获取所有的误差信息
        /// </summary>
        /// <param name="arcQuadrantsError"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public QECDATAINFO GetQuandrantsErrorGroups(ref List<ArcQuadrantsError> arcQuadrantsError,ref int count)
        {
            // When there are no records, count stays 0 and the caller's list is left as passed.
            count = 0;
            // The lock keeps the list from changing while it is loaded or copied. ReadErrorDataAll
            // takes the same lock again, which the same thread is allowed to do.
            lock (arcQuadrantsErrorGroups)
            {
                int paramCount = arcQuadrantsErrorGroups.Count;
                if (0 == paramCount)
                {
                    QECDATAINFO ret = ReadErrorDataAll();
                    if (QECDATAINFO.NoError != ret)
                    {
                        return ret;
                    }
                    paramCount = arcQuadrantsErrorGroups.Count;
                    if (0 == paramCount)
                    {
                        return QECDATAINFO.NoError;
                    }
                }
                count = paramCount;
                // The caller gets a new list of copied records, so changes to it do not reach the
                // stored list.
                arcQuadrantsError=new List<ArcQuadrantsError>(arcQuadrantsErrorGroups.ToArray());           
            }
            return QECDATAINFO.NoError;
        }

        /// <summary>
        /// 删除误差曲线中的某一项
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public QECDATAINFO RemoveQuandrantErrorAt(int index)
        {
            lock (arcQuadrantsErrorGroups)
            {
                // An index outside the list returns SPD_File_WriteFailed and changes nothing.
                if ((index < 0) || (index >= arcQuadrantsErrorGroups.Count))
                {
                    return QECDATAINFO.SPD_File_WriteFailed;
                }
                arcQuadrantsErrorGroups.RemoveAt(index);
            }

            // When the last record is removed, the file is deleted. WriteErrorDataAll refuses to
            // write an empty list, so the old file would otherwise remain.
            if (0 == arcQuadrantsErrorGroups.Count)
            {
                File.Delete(this.errorDataFile);
                return QECDATAINFO.NoError;
            }
            return WriteErrorDataAll();
        }

        /// <summary>
        /// Keeps vecQECParamGroupEx sorted by radius, then speed, with at most one entry per exact
        /// radius and speed. For [(5,1000),(5,2000),(8,1000)]: adding (5,1500) inserts at position
        /// 1; (5,1000) overwrites position 0; (5,3000) goes to position 2, at the end of the
        /// radius-5 run; (6,x) goes before (8,1000); and (9,x) is appended.
        /// </summary>
        private QECDATAINFO RecordCurStudyData(double radius,double speed,QECParamGroup[] qecParamValue)
        {
            if (radius <= 0 || speed <= 0)
            {
                return QECDATAINFO.SPD_RS_ConditionErr;
            }
            if (null == qecParamValue)
            {
                return QECDATAINFO.SPD_ParamGroup_Empty;
            }

            QECParamGroupEx aqecParamGroupEx = new QECParamGroupEx();
            aqecParamGroupEx.Radius = radius;
            aqecParamGroupEx.Speed = speed;
            // The stored entry gets its own array, so later changes to the caller's array do not
            // reach it.
            aqecParamGroupEx.ParamGroup = new QECParamGroup[QUARDRANTS];
            qecParamValue.CopyTo(aqecParamGroupEx.ParamGroup, 0);

            int paramCount = vecQECParamGroupEx.Count;
            if (0 == paramCount)
            {
                vecQECParamGroupEx.Add(aqecParamGroupEx);
                return QECDATAINFO.NoError;
            }

            bool isFind = false;
            for (int i = 0; i < paramCount; ++i)
            {
                // Radii and speeds are compared exactly, so values that differ only by rounding
                // become separate entries.
                if (radius == vecQECParamGroupEx[i].Radius)
                {
                    int j = 0;
                    // Walks the run of entries with this radius and stops at the first speed that
                    // is equal or larger, or at the end of the run.
                    for (j = i; j < paramCount; ++j)
                    {
                        if (radius != vecQECParamGroupEx[j].Radius)
                        {
                            break;
                        }
                        if (speed == vecQECParamGroupEx[j].Speed)
                        {
                            isFind = true;
                            // Same radius and speed: the stored parameters are overwritten in
                            // place and the new entry is discarded.
                            qecParamValue.CopyTo(vecQECParamGroupEx[j].ParamGroup, 0);
                            break;
                        }
                        else if (speed < vecQECParamGroupEx[j].Speed)
                        {
                            isFind = true;
                            vecQECParamGroupEx.Insert(j, aqecParamGroupEx);
                            break;
                        }
                    }
                    if (isFind)
                    {
                        break;
                    }

                    // No speed in the run was equal or larger, so the entry goes right after the
                    // run, at j.
                    isFind = true;
                    vecQECParamGroupEx.Insert(j, aqecParamGroupEx);
                    break;
                }
                else if (radius < vecQECParamGroupEx[i].Radius)
                {
                    // The first stored radius larger than the new one: insert before it.
                    isFind = true;
                    vecQECParamGroupEx.Insert(i, aqecParamGroupEx);
                    break;
                }

            }
            // The radius is larger than every stored one, so the entry is appended.
            if (!isFind)
            {
                isFind = true;
                vecQECParamGroupEx.Insert(paramCount, aqecParamGroupEx);
            }

            return QECDATAINFO.NoError;
        }

        /// <summary>
        /// 清除误差曲线内存中的值和误差文件
        /// </summary>
        public void ClearArcQuandrantsError()
        {
            // The list is cleared under its lock, then the file is deleted, which needs
            // errorDataFile to be set.
            lock(arcQuadrantsErrorGroups)
            {
                arcQuadrantsErrorGroups.Clear();
            }
            File.Delete(errorDataFile);
        }

        /// <summary>
        /// 记录当前误差
        /// </summary>
        /// <returns></returns>
        private QECDATAINFO RecordArcQuandrantsError()
        {
            // Record for the radius and speed just finished, dated with the study's start time.
            ArcQuadrantsError arcQuadrantsError;
            arcQuadrantsError.CurDate = curDate;
            arcQuadrantsError.CurRadius = curStudyRadius;
            arcQuadrantsError.CurSpeed = curStudySpeed;
            arcQuadrantsError.ErrorValues = new double[QUARDRANTS];
            
            for (int i = 0; i < QUARDRANTS; i++)
            {
                // Each value is the error range MaxErr minus MinErr of one eigen quadrant, taken
                // in eigenValueMap order. For example, ErrorValues[0] is the range of eigen
                // quadrant 3.
                arcQuadrantsError.ErrorValues[i] = curEigenValue[eigenValueMap[i]].MaxErr - curEigenValue[eigenValueMap[i]].MinErr;
            }

            return RecordArcQuandrantsError(arcQuadrantsError);
            
        }

        private QECDATAINFO RecordArcQuandrantsError(ArcQuadrantsError arcQuadrantsError)
        {
            // Same sorted insert-or-replace as RecordCurStudyData, done under the list's lock. An
            // empty list is loaded from the file first, so a new record is merged with the stored
            // ones instead of replacing them at the next write.
            lock (arcQuadrantsErrorGroups)
            {
                int nCount = arcQuadrantsErrorGroups.Count;
                if (0 == nCount)
                {
                    QECDATAINFO ret = ReadErrorDataAll();
                    if (QECDATAINFO.NoError != ret)
                    {
                        return ret;
                    }
                    nCount = arcQuadrantsErrorGroups.Count;
                    if (0 == nCount)
                    {
                        arcQuadrantsErrorGroups.Add(arcQuadrantsError);
                        return QECDATAINFO.NoError;
                    }
                }

                double curDRadius = arcQuadrantsError.CurRadius;
                double curDSpeed = arcQuadrantsError.CurSpeed;
                bool isFind = false;
                for (int i = 0; i < nCount; ++i)
                {
                    if (curDRadius == arcQuadrantsErrorGroups[i].CurRadius)
                    {
                        int j = 0;
                        for (j = i; j < nCount; ++j)
                        {
                            if (curDRadius != arcQuadrantsErrorGroups[j].CurRadius)
                            {
                                break;
                            }
                            if (curDSpeed == arcQuadrantsErrorGroups[j].CurSpeed)
                            {
                                isFind = true;
                                // An exact radius and speed match replaces the whole record, date
                                // included.
                                arcQuadrantsErrorGroups[j] = arcQuadrantsError;
                                break;
                            }
                            else if (curDSpeed < arcQuadrantsErrorGroups[j].CurSpeed)
                            {
                                isFind = true;
                                arcQuadrantsErrorGroups.Insert(j, arcQuadrantsError);
                                break;
                            }
                        }
                        if (isFind)
                        {
                            break;
                        }

                        isFind = true;
                        arcQuadrantsErrorGroups.Insert(j, arcQuadrantsError);
                        break;
                    }
                    else if (arcQuadrantsErrorGroups[i].CurRadius > curDRadius )
                    {
                        // The first stored radius larger than the new one: insert before it.
                        isFind = true;
                        arcQuadrantsErrorGroups.Insert(i, arcQuadrantsError);
                        break;
                    }

                }
                // Larger than every stored radius: append.
                if (!isFind)
                {
                    isFind = true;
                    arcQuadrantsErrorGroups.Insert(nCount, arcQuadrantsError);
                }
                return QECDATAINFO.NoError;

            }


        }

        /// <summary>
        /// File layout: an Int32 count, then each entry's marshalled bytes in list order. An empty
        /// list returns an error and leaves any existing file as it is.
        /// </summary>
        private QECDATAINFO WriteParamGroupAll()
        {
            int paramCount = vecQECParamGroupEx.Count;
            if (0 == paramCount)
            {
                return QECDATAINFO.SPD_ParamGroup_Empty;
            }
            if (null == this.studyDataFile)
            {
                return QECDATAINFO.SPD_File_OpenFailed;
            }

            // FileMode.Create truncates an existing file, so afterwards the file holds exactly the
            // current list.
            FileStream fileStream = new FileStream(this.studyDataFile, FileMode.Create);
            BinaryWriter binWriter = new BinaryWriter(fileStream);
            
            binWriter.Write(paramCount);
            for (int i = 0; i < paramCount; ++i)
            {
                byte[] paramGroupEx = RawSerialize(vecQECParamGroupEx[i]);
                binWriter.Write(paramGroupEx);
            }
            
            binWriter.Close();
            fileStream.Close();

            return QECDATAINFO.NoError;
        }

        /// <summary>
        /// A missing or zero-length file is not an error; the list simply stays as it was.
        /// </summary>
        private QECDATAINFO ReadParamGroupAll()
        {
            if (null == this.studyDataFile)
            {
                return QECDATAINFO.SPD_File_OpenFailed;
            }

            if (!File.Exists(this.studyDataFile))
            {
                return QECDATAINFO.NoError;
            }

            FileInfo info = new FileInfo(this.studyDataFile);
            if (0 == info.Length)
            {
                return QECDATAINFO.NoError;
            }            

            FileStream fileStream = new FileStream(this.studyDataFile, FileMode.Open);
            BinaryReader binReader = new BinaryReader(fileStream);
            
            // The header must give at least one entry; otherwise the read fails before the list is
            // cleared.
            int paramCounts = binReader.ReadInt32();
            if (paramCounts < 1)
            {
                binReader.Close();
                fileStream.Close();
                return QECDATAINFO.SPD_File_ReadFailed;
            }

            // The list is cleared only after a valid header, then refilled entry by entry. A short
            // read returns failure and leaves the entries read so far in the list.
            this.vecQECParamGroupEx.Clear();
            for (int i = 0; i < paramCounts; ++i)
            {
                // Each record's size comes from a sample struct with a four-element array. It must
                // equal what RawSerialize wrote for stored entries.
                int szStruct = Marshal.SizeOf(new QECParamGroupEx() { ParamGroup = new QECParamGroup[QUARDRANTS] });
                byte[] bufer = new byte[szStruct];
                if (binReader.Read(bufer, 0, szStruct) != szStruct)
                {
                    binReader.Close();
                    fileStream.Close();
                    return QECDATAINFO.SPD_File_ReadFailed;
                }
                QECParamGroupEx paramGroupEx = RawDeserialize(bufer);
                vecQECParamGroupEx.Add(paramGroupEx);
            }
            
            binReader.Close();
            fileStream.Close();

            return QECDATAINFO.NoError;
        }

        /// <summary>
        /// Same layout as the parameter file, written while holding the list's lock so the list
        /// cannot change mid-write.
        /// </summary>
        private QECDATAINFO WriteErrorDataAll()
        {
            lock (arcQuadrantsErrorGroups)
            {
                int paramCount = arcQuadrantsErrorGroups.Count;
                if (0 == paramCount)
                {
                    return QECDATAINFO.SPD_ParamGroup_Empty;
                }
                if (null == this.errorDataFile)
                {
                    return QECDATAINFO.SPD_File_OpenFailed;
                }

                FileStream fileStream = new FileStream(this.errorDataFile, FileMode.Create);
                BinaryWriter binWriter = new BinaryWriter(fileStream);

                binWriter.Write(paramCount);
                for (int i = 0; i < paramCount; ++i)
                {
                    byte[] paramGroupEx = RawSerialize(arcQuadrantsErrorGroups[i]);
                    binWriter.Write(paramGroupEx);
                }

                binWriter.Close();
                fileStream.Close();

                return QECDATAINFO.NoError;
            }
        }

        /// <summary>
        /// The header is read outside the lock and the list is refilled inside it. Callers that
        /// already hold the lock can call this, because the same thread may take the lock again.
        /// </summary>
        private QECDATAINFO ReadErrorDataAll()
        {
            if (null == this.errorDataFile)
            {
                return QECDATAINFO.SPD_File_OpenFailed;
            }

            if (!File.Exists(this.errorDataFile))
            {
                return QECDATAINFO.NoError;
            }

            FileInfo info = new FileInfo(this.errorDataFile);
            if (0 == info.Length)
            {
                return QECDATAINFO.NoError;
            }

            FileStream fileStream = new FileStream(this.errorDataFile, FileMode.Open);
            BinaryReader binReader = new BinaryReader(fileStream);

            int paramCounts = binReader.ReadInt32();
            if (paramCounts < 1)
            {
                binReader.Close();
                fileStream.Close();
                return QECDATAINFO.SPD_File_ReadFailed;
            }
            lock (arcQuadrantsErrorGroups)
            {
                arcQuadrantsErrorGroups.Clear();
                for (int i = 0; i < paramCounts; ++i)
                {
                    // Record size from a sample with four error values, matching what
                    // WriteErrorDataAll wrote.
                    int szStruct = Marshal.SizeOf(new ArcQuadrantsError() { ErrorValues = new double[QUARDRANTS] });
                    byte[] bufer = new byte[szStruct];
                    if (binReader.Read(bufer, 0, szStruct) != szStruct)
                    {
                        binReader.Close();
                        fileStream.Close();
                        return QECDATAINFO.SPD_File_ReadFailed;
                    }
                    ArcQuadrantsError paramGroupEx = RawDeserializeErr(bufer);
                    arcQuadrantsErrorGroups.Add(paramGroupEx);
                }
            }
            binReader.Close();
            fileStream.Close();

            return QECDATAINFO.NoError;
        }

        /// <summary>
        /// Copies a struct into a byte array through unmanaged memory, using the interop
        /// marshaller's layout for its runtime type; the buffer is freed before returning.
        /// </summary>
        private byte[] RawSerialize(object obj)
        {
            int rawsize = Marshal.SizeOf(obj);
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.StructureToPtr(obj, buffer, false);
            byte[] rawdatas = new byte[rawsize];
            Marshal.Copy(buffer, rawdatas, 0, rawsize);
            Marshal.FreeHGlobal(buffer);
            return rawdatas;
        }

        /// <summary>
        /// Turns bytes back into a parameter group. If the buffer is shorter than the marshalled
        /// size, it returns a default struct, whose ParamGroup array is null, instead of throwing.
        /// </summary>
        private QECParamGroupEx RawDeserialize(byte[] rawdatas)
        {
            Type anytype = typeof(QECParamGroupEx);
            int rawsize = Marshal.SizeOf(anytype);
            if (rawsize > rawdatas.Length)
            {
                return new QECParamGroupEx();
            }
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.Copy(rawdatas, 0, buffer, rawsize);
            object retobj = Marshal.PtrToStructure(buffer, anytype);
            Marshal.FreeHGlobal(buffer);
            return (QECParamGroupEx)retobj;
        }

        /// <summary>
        /// Same as RawDeserialize for an error record; a short buffer gives a default record with a
        /// null ErrorValues array.
        /// </summary>
        private ArcQuadrantsError RawDeserializeErr(byte[] rawdatas)
        {
            Type anytype = typeof(ArcQuadrantsError);
            int rawsize = Marshal.SizeOf(anytype);
            if (rawsize > rawdatas.Length)
            {
                return new ArcQuadrantsError();
            }
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.Copy(rawdatas, 0, buffer, rawsize);
            object retobj = Marshal.PtrToStructure(buffer, anytype);
            Marshal.FreeHGlobal(buffer);
            return (ArcQuadrantsError)retobj;
        }

        /// <summary>
        /// Study state machine, driven by the idle timer while a study is active. For each radius
        /// and speed: CycleStart chooses the values and generates code; RunStudyFile starts
        /// collection and the code; ADJParam waits for the run to end and adjusts, then either runs
        /// again or returns to CycleStart. Any failure goes to StudyFinish, which cleans up on its
        /// own tick.
        /// </summary>
        private void Major_IdleTick(object sender, EventArgs e)
        {
            // Both states are read once per tick; the ADJParam case uses them.
            ChannelState curChlState = motion.OwnerChannel.State;
            IssuerState curIssuerState = motion.MainIssuerState;
            
            switch (studyState)
            {
                #region Case studyState==idle
                case StudyState.SpdFeed_StartStudy:
                    {
                        // The start time dates all error records of this study.
                        this.curDate = DateTime.Now;
                        isFirst = true;
                        // Cleared so ADJParam waits to see the channel running before it treats
                        // Idle as the end of a run.
                        isRunning = false;
                        // The sweep begins at the smallest radius; the speed is chosen on the next
                        // tick.
                        curStudyRadius = minRadius;
                        studyState = StudyState.SpdFeed_CycleStart;
                    }
                    break;
                #endregion

                #region Case studyState==CycleStart
                case StudyState.SpdFeed_CycleStart:
                    {                        
                        if (isFirst)
                        {
                            isFirst = false;
                            double curSpeed = CaluArcLimitSpeed(this.curStudyRadius);
                            // First speed: the smaller of minSpeed and the arc limit at this
                            // radius.
                            curStudySpeed = Math.Min(curSpeed, minSpeed);
                        }
                        else
                        {
                            // The sweep ends once the largest radius has run at its top speed, the
                            // smaller of maxSpeed and the arc limit there.
                            double endSpeed = Math.Min(CaluArcLimitSpeed(maxRadius), maxSpeed);
                            if (this.curStudyRadius >= maxRadius && this.curStudySpeed >= endSpeed)
                            {
                                isStudySucceed = true;
                                studyState = StudyState.SpdFeed_StudyFinish;                               
                                return;
                            }                        

                            // Top speed for the current radius.
                            double curSpeed = Math.Min(CaluArcLimitSpeed(this.curStudyRadius), maxSpeed);
                            if (this.curStudySpeed < curSpeed)
                            {
                                //在当前半径下，速度是否到了最大设定速度，若没有到，速度多加500mm/s
                                double tempSpeed = this.curStudySpeed;
                                // Speed rises by 500 per cycle and is clipped to the top speed.
                                // With refMaxSpeed 3000, radius 2 and speeds 1000 to 3000, the arc
                                // limit is about 1897.4, so the cycles run at 1000, 1500 and
                                // 1897.4.
                                tempSpeed += 500;
                                curStudySpeed = Math.Min(tempSpeed, curSpeed);
                            }
                            else if (this.curStudyRadius < maxRadius)
                            {
                                //若当前的速度已经达到最大速度设定了，那么可以开始修改半径，并且速度从最低速度开始
                                double tempRadius = this.curStudyRadius * 1.3;
                                // Radius grows by 30 percent, clipped to maxRadius, and the speed
                                // restarts from the bottom. In the example the next radius is 2.6,
                                // whose arc limit is about 2163.3, so the speed returns to 1000.
                                tempRadius = Math.Min(tempRadius, maxRadius);
                                curStudyRadius = tempRadius;
                                double tempSpeed = CaluArcLimitSpeed(this.curStudyRadius);
                                curStudySpeed = Math.Min(tempSpeed, minSpeed);
                            }
                        }  
                        
                        //复位参数
                        ResetQECAdjustFlag();                                           
                        //生成学习刀路
                        if (GenerateStudyMotionCode())
                        {
                            // Reached only after ResetQECAdjustFlag has cleared the per-cycle
                            // flags, so the first run's analysis does the area search, and after
                            // the circle code and its log rows were generated.
                            studyState = StudyState.SpdFeed_RunStudyFile;
                            // Only the first run of a cycle also collects speeds, which the area
                            // search needs.
                            collectDataType = COLLECT_DATA_TYPE.APOS_SPD_DATA;
                            // The first analysis after this run estimates the starting parameters.
                            mainStep = ADJ_SPDFEED_STEP.ADJ_CALCINITPARAM;
                            lastStep = ADJ_SPDFEED_STEP.ADJ_INVALID;
                            curStepTimes = 0;
                            lastStepFinishedTimes = 1;//防止第一次就超过30次，迭代到下一个阶段
                            //运行刀路之前，先关闭过象限补偿
                            this.owner.IsQecOn = false;
                            // Marks the owner for saving so the switched-off state is kept.
                            this.owner.Save = true;
                        }
                        else
                        {
                            Log.Warning(Localizer.LS("QEC.GenStudyCodeFailed","生成循圆学习刀路失败！"));
                            studyState = StudyState.SpdFeed_StudyFinish;
                            return;
                        }
                    }                   
                    break;
                #endregion

                #region Case studyState==RunStudyFile
                case StudyState.SpdFeed_RunStudyFile:
                    {
                        ++curStepTimes;
                        bool isSucceed = false;
                        // Collection starts before the code runs so the whole run is recorded;
                        // both must succeed for the study to continue.
                        switch (collectDataType)
                        {
                            case COLLECT_DATA_TYPE.APOS_DATA:
                                isSucceed = StartAposCollect();
                                break;
                            case COLLECT_DATA_TYPE.APOS_SPD_DATA:
                                isSucceed = StartSpdCollect();
                                // After the speed collection, later runs of the same cycle collect
                                // positions only.
                                collectDataType = COLLECT_DATA_TYPE.APOS_DATA;
                                break;
                        }
                        //开启数据监控
                        if (isSucceed && RunStudyGCode())
                        {
                            // A step change is logged once, on the first run of the new step;
                            // lastStep then follows mainStep.
                            if (lastStep != mainStep)
                            {
                                if (lastStep == ADJ_SPDFEED_STEP.ADJ_INVALID)
                                {
                                    Log.Information(string.Format(Localizer.LS("QEC.GenCompTable2", "正在循圆学习中, R={0:F1} F{1:F0} Step-{2} Begin......"), curStudyRadius, curStudySpeed, stepName[(int)mainStep]));
                                }
                                else
                                {
                                    Log.Information(string.Format(Localizer.LS("QEC.GenCompTable", "正在循圆学习中, R={0:F1} F{1:F0} Step-{2} Times-{3}"), curStudyRadius, curStudySpeed, stepName[(int)lastStep],lastStepFinishedTimes));
                                    Log.Information(string.Format(Localizer.LS("QEC.GenCompTable2", "正在循圆学习中, R={0:F1} F{1:F0} Step-{2} Begin......"), curStudyRadius, curStudySpeed, stepName[(int)mainStep]));
                                }
                                lastStep = mainStep;
                            }
                            else
                            {
                                // Same step: remembers the run count for the next step-change log.
                                lastStepFinishedTimes = curStepTimes;
                            }
                            // Waits for the run to end before analysing it.
                            studyState = StudyState.SpdFeed_ADJParam;
                        }
                        else
                        {
                            // Either collection or the run failed; the log names which one, and
                            // the study ends.
                            Log.Information(string.Format(Localizer.LS("QEC.GenCompTabl", "正在循圆学习中,R={0:F1} F{1:F0} Step-{2} Times-{3}"), curStudyRadius, curStudySpeed, stepName[(int)mainStep], curStepTimes));
                            if (!isSucceed)
                            {
                                Log.Warning(Localizer.LS("QEC.StartCollectFailed", "开启数据采集失败！"));
                            }
                            else
                            {
                                Log.Warning(Localizer.LS("QEC.RunStudyCodeFailed", "运行循圆学习刀路失败！"));
                            }
                            studyState = StudyState.SpdFeed_StudyFinish;                            
                        }
                    }
                    break;
                #endregion

                #region Case studyState==ADJParam
                case StudyState.SpdFeed_ADJParam:
                    {
                        // Idle is taken as the end of a run only after Running has been seen. An
                        // Idle state still reported before the code starts is therefore not
                        // mistaken for a finished run.
                        if (!isRunning){
                            if (curChlState ==ChannelState.Running){
                                isRunning=true;
                            }
                        }else{
                            // A pause, an issuer error or a not-ready issuer during the run aborts
                            // the study.
                            if(curChlState == ChannelState.Paused || curIssuerState == IssuerState.Error ||
                            curIssuerState == IssuerState.NotReady){
                                Log.Information(string.Format(Localizer.LS("QEC.GenCompTabl", "正在循圆学习中,R={0:F1} F{1:F0} Step-{2} Times-{3}"), curStudyRadius, curStudySpeed, stepName[(int)mainStep], curStepTimes));
                                Log.Warning(Localizer.LS("QEC.StudyStop","循圆学习中止！"));
                                studyState = StudyState.SpdFeed_StudyFinish;
                                return;
                            }else if(curChlState==ChannelState.Idle){
                                isRunning=false;
                                // Collection is stopped before its file is loaded.
                                StopCollect();
                                // Positions are read first: they fill feedPos and the position
                                // ratios that the later speed read depends on.
                                if (GetQECFeedPos())
                                {
                                    // A fresh trial array for this analysis; AdjustSpdFeedParam
                                    // fills all four slots.
                                    QECParamGroup[] tempParam = new QECParamGroup[QUARDRANTS];
                                    bool isOK = false;
                                    // False means the data could not be analysed or eigen values
                                    // failed three times in a row, so the study ends.
                                    if (!AdjustSpdFeedParam(ref tempParam, ref isOK))
                                    {
                                        Log.Information(string.Format(Localizer.LS("QEC.GenCompTabl", "正在循圆学习中,R={0:F1} F{1:F0} Step-{2} Times-{3}"), curStudyRadius, curStudySpeed, stepName[(int)mainStep], curStepTimes));
                                        Log.Warning(Localizer.LS("QEC.GenTableStop", "循圆学习失败，请检查驱动器增益是否一致！"));
                                        studyState = StudyState.SpdFeed_StudyFinish;
                                        return;
                                    }
                                    //下载生成的QEC值
                                    SetQECParamter(tempParam);
                                    // The trial set has just been written to the owner, even when
                                    // tuning is done, so the owner ends with the final values. If
                                    // tuning is not done, the same radius and speed run again with
                                    // the new trial.
                                    if (!isOK)
                                    {
                                        //再次运行学习刀路
                                        studyState = StudyState.SpdFeed_RunStudyFile;                                    
                                    }
                                    else
                                    {                                    
                                        //记录学习数据
                                        RecordCurStudyData(curStudyRadius, curStudySpeed, tempParam);
                                        //记录误差
                                        RecordArcQuandrantsError();
                                        // The final set and its error ranges have just been
                                        // recorded in memory; the next tick moves on to the next
                                        // speed or radius.
                                        studyState = StudyState.SpdFeed_CycleStart;
                                        // Rounds finishedSteps up to a multiple of ten, the
                                        // per-cycle budget in totalSteps, so a cycle that ends
                                        // early still counts in full. For example, 23 becomes 30
                                        // and 30 stays 30.
                                        int stepCount = 10;
                                        int diviser = finishedSteps % stepCount;
                                        int quotiety = finishedSteps / stepCount;
                                        if (diviser > 0)
                                        {
                                            finishedSteps = (quotiety + 1) * stepCount;
                                        }
                                        Log.Information(string.Format(Localizer.LS("QEC.GenCompTabl", "正在循圆学习中,R={0:F1} F{1:F0} Step-{2} Times-{3}"), curStudyRadius, curStudySpeed, stepName[(int)mainStep], curStepTimes));
                                    }
                                }
                                else
                                {
                                    Log.Information(string.Format(Localizer.LS("QEC.GenCompTabl", "正在循圆学习中,R={0:F1} F{1:F0} Step-{2} Times-{3}"), curStudyRadius, curStudySpeed, stepName[(int)mainStep], curStepTimes));
                                    Log.Warning(Localizer.LS("QEC.GetFeedDataFailed", "获取反馈数据失败！"));
                                    studyState = StudyState.SpdFeed_StudyFinish;
                                    return;                                
                                }
                            }                                                                       
                        }
                    }
                break;
                #endregion
                
                #region Case studyState==StudyFinish
                case StudyState.SpdFeed_StudyFinish:
                    {
                        // Runs once per study end: stops collection, writes both files, detaches
                        // from the timer and then notifies listeners.
                        System.Diagnostics.Trace.WriteLine("studyfinish\n");
                        StopCollect();
                        isFirst = true;
                        isRunning = false;
                        // Results recorded in memory during the study are saved here; an empty
                        // list leaves its file unchanged.
                        this.WriteParamGroupAll();
                        this.WriteErrorDataAll();
                        // Detaching stops further ticks, so this case runs only once per study.
                        Runtime.Instance.Application.MajorTimer.IdleTick -= Major_IdleTick;
                        // A stop request takes priority over success in the final log.
                        if (isStop)
                        {
                            Log.Information(string.Format(Localizer.LS("QEC.GenCompTabl", "正在循圆学习中,R={0:F1} F{1:F0} Step-{2} Times-{3}"), curStudyRadius, curStudySpeed, stepName[(int)mainStep], curStepTimes));
                            Log.Information("循圆学习停止");
                        }
                        else if (isStudySucceed)
                        {
                            Log.Information(Localizer.LS("QEC.StudySucceed", "循圆学习完成！参数<过象限补偿有效>已设置为是。"));
                        }                       
                        this.QECStudyFinished.Invoke();
                    }
                    break;
                #endregion
            }
        }

        /// <summary>
        /// 停止数据采集
        /// </summary>
        private void StopCollect()
        {
            Axis[] allAxes = motion.OwnerChannel.Axes;
            ArrayData<double> curWorkCoor = (motion.OwnerChannel["WorkCoor"] as WorkCoor).Current.WorkCoor;
            
            Dictionary<int, double> workCoorDict = new Dictionary<int, double>();
            for (int i = 0; i < allAxes.Length; ++i)
            {
                workCoorDict.Add(allAxes[i].Index, curWorkCoor[i]);
            }
            // Ends monitor collection; the data stay in the collection file for GetQECFeedPos to
            // load.
            monitor.StopCollect();
        }
        
        /// <summary>
        /// 设置QEC参数到控制器
        /// </summary>
        /// <param name="qecParamGroup"></param>
        private void SetQECParamter(QECParamGroup[] qecParamGroup)
        {
            // Maps parameter slots to owner slots: slots 0 and 1 belong to the horizontal axis and
            // slots 2 and 3 to the vertical one. With horizontal 0 and vertical 1 the owner slots
            // are 0, 1, 2, 3; with horizontal 2 and vertical 0 they are 4, 5, 0, 1.
            int[] axisMap = new int[] { horizontalAxisIndex * 2, horizontalAxisIndex * 2 + 1, 
                verticalAxisIndex * 2, verticalAxisIndex * 2 + 1 };
            for (int i = 0; i < QUARDRANTS; ++i)
            {
                // Every field of the group is copied, and the owner slot is marked for saving.
                this.owner[axisMap[i]].Delay = qecParamGroup[i].Delay;
                this.owner[axisMap[i]].RiseType = qecParamGroup[i].RiseType;
                this.owner[axisMap[i]].RiseTime = qecParamGroup[i].RiseTime;
                this.owner[axisMap[i]].KeepTime = qecParamGroup[i].KeepTime;
                this.owner[axisMap[i]].CompValue = qecParamGroup[i].CompValue;
                this.owner[axisMap[i]].AttenuationCoeff = qecParamGroup[i].AttenuationCoeff;
                this.owner[axisMap[i]].AttenuationTConst = qecParamGroup[i].AttenuationTConst;
                this.owner[axisMap[i]].Save = true;
            }
            // Compensation is switched on after the parameters are written, so the next run uses
            // them.
            this.owner.IsQecOn = true;
            this.owner.Save = true;
        }        
        
        /// <summary>
        /// 生成循圆学习刀路
        /// </summary>
        /// <returns></returns>
        private bool GenerateStudyMotionCode()
        {           
            // Fills qecStudyCode and adds rows to logData for the current radius and speed;
            // returns the generator's success.
            return codeGenerator.GenrateCircleCode(curStudyRadius, curStudySpeed, startPos, ref qecStudyCode,logData);
        }
       
        /// <summary>
        /// 每次运行学习刀路前，都将最新的QEC参数下载到控制内核
        /// </summary>
        /// <returns></returns>
        private string GenerateSynString()
        {
            // Uses the same slot mapping as SetQECParamter, so the values read here are the ones
            // just written there.
            int[] axisMap = new int[]{horizontalAxisIndex * 2, horizontalAxisIndex * 2 + 1, 
                verticalAxisIndex * 2, verticalAxisIndex * 2 + 1};
            StringBuilder qecSettings = new StringBuilder();
            for (int i = 0; i < QUARDRANTS; ++i)
            {
                int index = axisMap[i];
                // Each setting is numbered by parameter slot 0 to 3, not by owner slot.
                qecSettings.Append(string.Format("Delay{0}={1}, RiseType{2}={3}, RiseTime{4}={5}, KeepTime{6}={7}, CompValue{8}={9}, AttenuationCoeff{10}={11},AttenuationTConst{12}={13},",
                    i, owner[index].Delay, i, owner[index].RiseType, i, owner[index].RiseTime, i, owner[index].KeepTime, i,
                    owner[index].CompValue, i, owner[index].AttenuationCoeff, i, owner[index].AttenuationTConst));
            }
            // Doubled braces are literal braces for string.Format. The prefix sets
            // EnableCircleLimit, TimeOfSlideTrack and UseStudyFileData as written and lists the
            // four slots' QEC values; RunStudyGCode puts it before the study code.
            return string.Format("%%Parser.UpdateSetting{{VelocityPlanning={{EnableCircleLimit = true}}," +
                    "StepProcessor={{TimeOfSlideTrack =0}},QEC={{UseStudyFileData = false, {0}}}}};", qecSettings.ToString());
        }
             
        /// <summary>
        /// 开启指令速度采集
        /// </summary>
        /// <returns></returns>
        private bool StartSpdCollect()
        {
            // Collection file in the configuration directory, the same path that GetQECFeedPos and
            // GetQECSpdData read.
            string dataPath = Path.Combine(Runtime.Instance.Setting.ConfigDir, DATA_FILENAME);
            
            Axis[] allAxes = motion.OwnerChannel.Axes;
            //绘图数据需要绑定的轴数据点数据项                    
            monitor[allAxes[horizontalAxisIndex].Index].Options[2] = (int)referSpeedOpt[0];
            // Options 2 and 3 of each axis carry the reference and feedback speeds; GetQECSpdData
            // reads them back by option value.
            monitor[allAxes[horizontalAxisIndex].Index].Options[3]
                = (int)MON_OPTION.MON_FSPD;
            monitor[allAxes[verticalAxisIndex].Index].Options[2]
                = (int)referSpeedOpt[1];            
            monitor[allAxes[verticalAxisIndex].Index].Options[3]
                = (int)MON_OPTION.MON_FSPD;

            monitor[allAxes[horizontalAxisIndex].Index].IsCollect = true;
            monitor[allAxes[verticalAxisIndex].Index].IsCollect = true;
            // GetWorkCoor is handed to the monitor as a callback that supplies current work
            // coordinates.
            if (!monitor.StartCollect(GetWorkCoor, dataPath))
            {
                return false;
            }            
            return true;
        }

        /// <summary>
        /// 开启绝对位置采集
        /// </summary>
        /// <returns></returns>
        private bool StartAposCollect()
        {
            string dataPath = Path.Combine(Runtime.Instance.Setting.ConfigDir, DATA_FILENAME);
            Axis[] allAxes = motion.OwnerChannel.Axes;
            //开始实时监控数据                                
            monitor[allAxes[horizontalAxisIndex].Index].Options[2] = (int)MON_OPTION.MON_NUL;
            // Clears the horizontal axis's two speed options, so this run records without them.
            monitor[allAxes[horizontalAxisIndex].Index].Options[3] = (int)MON_OPTION.MON_NUL;
            
            monitor[allAxes[horizontalAxisIndex].Index].IsCollect = true;
            monitor[allAxes[verticalAxisIndex].Index].IsCollect = true;
            if (!monitor.StartCollect(GetWorkCoor, dataPath))
            {
                return false;
            }           
            return true;
        }

        /// <summary>
        /// 运行学习刀路
        /// </summary>
        /// <returns></returns>
        internal bool RunStudyGCode()
        {
            // Without generated code there is nothing to run.
            if (string.IsNullOrWhiteSpace(qecStudyCode))
            {
                return false;
            }

            //在生成刀路前，需要将最新的QEC参数下载到控制内核
            string newStudyCode = GenerateSynString() + qecStudyCode;

            string dataPath = Path.Combine(Runtime.Instance.Setting.ConfigDir,DATA_FILENAME);           
            Axis[] allAxes= motion.OwnerChannel.Axes;
            // Both axes are marked for collection before the code starts.
            monitor[allAxes[horizontalAxisIndex].Index].IsCollect = true;
            monitor[allAxes[verticalAxisIndex].Index].IsCollect = true;
            
            // The settings prefix comes first, so the trial parameters take effect before the
            // circle code moves the axes.
            motion.TaskInfo.Code = newStudyCode;
            motion.StartCode = true;
            return true;
        }

        /// <summary>
        /// 获取过象限实际反馈坐标点，用于误差学习曲线
        /// </summary>
        /// <returns></returns>
        internal bool GetQECFeedPos()
        {
            // Loads the collection file, then reads both axes' feedback channel as raw 32-bit
            // samples, each with its scale ratio.
            string dataPath = Path.Combine(Runtime.Instance.Setting.ConfigDir, DATA_FILENAME);
            if (!this.dataNative.LoadCollectFile(dataPath))
            {                
                return false;
            }
            //得到实际位置坐标数据
            unsafe
            {
                int* xDataPointer = (int*)(void*)IntPtr.Zero;
                int xDataCount = 0;
                double xRatio = 0;
                int* yDataPointer = (int*)(void*)IntPtr.Zero;
                int yDataCount = 0;
                double yRatio = 0;
                Axis[] allAxes = motion.OwnerChannel.Axes;
                // If either read fails, the method returns false and the study ends.
                if (!dataNative.GetCollectData(allAxes[horizontalAxisIndex].Index, MON_OPTION.MON_FEED, ref xDataPointer, ref xDataCount, ref xRatio))
                {                    
                    return false;
                }

                if (!dataNative.GetCollectData(allAxes[verticalAxisIndex].Index, MON_OPTION.MON_FEED, ref yDataPointer,
                    ref yDataCount, ref yRatio))
                {                    
                    return false;
                }

                // Both axes must have the same sample count, because samples are paired by index.
                // A mismatch throws, and the exception leaves the idle-tick handler.
                if (xDataCount != yDataCount)
                {
                    throw new Exception("循圆数据获取异常");
                }

                // Ratios saved for GetQECSpdData, which scales speeds by them.
                speedCalcuFactor[0] = xRatio;
                speedCalcuFactor[1] = yRatio;

                feedPos.Clear();
                // Samples are unwrapped into 64-bit accumulators. Each step adds the signed 32-bit
                // difference between the new raw value and the accumulator's low 32 bits, in the
                // default unchecked context. A jump from 2147483647 to -2147483648 therefore adds
                // 1 instead of dropping by 2^32.
                int compositeX = xDataPointer[0];
                int compositeY = yDataPointer[0];
                int* tempXDataPointer = xDataPointer;
                int* tempYDataPointer = yDataPointer;
                // Only differences from startX and startY are used, so the base the accumulators
                // start from cancels out of every position.
                long startX = 0x10000000000;
                long startY = 0x10000000000;
                startX |= compositeX;
                startY |= compositeY;
                long tempX = startX;
                long tempY = startY;
                long delta;
                for (int i = 0; i < xDataCount; i++)
                {                    
                    int curCompositeX = (int)(tempX & 0xFFFFFFFF);
                    delta = (int)(tempXDataPointer[i] - curCompositeX);//有溢出part需要计算
                    tempX += delta;
                    // Position is the unwrapped change since the first sample, times the ratio,
                    // plus the start position, so the first point always equals startPos.
                    double xValue = ((tempX - startX) * xRatio) + startPos.Abscissa;

                    int curCompositeY = (int)(tempY & 0xFFFFFFFF);
                    delta = (int)(tempYDataPointer[i] - curCompositeY);
                    tempY += delta;
                    double yValue = ((tempY - startY) * yRatio) + startPos.Ordinate;                                     

                    feedPos.Add(new Pos2D() { LeftPos = xValue, RightPos = yValue });   
                }
                // The native buffers and the loaded file are released once the positions are
                // built.
                dataNative.FreeCollectData(xDataPointer);
                dataNative.FreeCollectData(yDataPointer);
            }
            dataNative.UnLoadCollectFile();
            return true;
        }

        internal bool GetQECSpdData()
        {
            // Reads four sample streams for the two axes: the reference speed chosen in
            // referSpeedOpt and the feedback speed MON_FSPD. Each value is scaled by its own ratio
            // and then by the position ratio in speedCalcuFactor, so GetQECFeedPos must run first
            // in the same pass.
            string dataPath = Path.Combine(Runtime.Instance.Setting.ConfigDir, DATA_FILENAME);
            if (!this.dataNative.LoadCollectFile(dataPath))
            {                
                return false;
            }

            unsafe
            {
                //得到指令速度数据
                int* horizontalSpdPointer = (int*)(void*)IntPtr.Zero;
                int horizontalSpdCount = 0;
                double horizontalSpdRatio = 0;
                int* verticalSpdPointer = (int*)(void*)IntPtr.Zero;
                int verticalSpdCount = 0;
                double verticalSpdRatio = 0;
                Axis[] allAxes = motion.OwnerChannel.Axes;
                if (!dataNative.GetCollectData(allAxes[horizontalAxisIndex].Index, referSpeedOpt[0], ref horizontalSpdPointer, ref horizontalSpdCount, ref horizontalSpdRatio))
                {
                    return false;
                }

                if (!dataNative.GetCollectData(allAxes[verticalAxisIndex].Index, referSpeedOpt[1], ref verticalSpdPointer, ref verticalSpdCount, ref verticalSpdRatio))
                {
                    return false;
                }

                if (horizontalSpdCount != verticalSpdCount)
                {
                    throw new Exception("循圆数据获取异常");
                }

                //得到FSPD数据
                int* spdHorizontalMopPointer = (int*)(void*)IntPtr.Zero;
                int spdHorizontalMopCount = 0;
                double spdHorizontalMopRatio = 0;
                int* spdVerticalMopPointer = (int*)(void*)IntPtr.Zero;
                int spdVerticalMopCount = 0;
                double spdVerticalMopRatio = 0;
                if (!dataNative.GetCollectData(allAxes[horizontalAxisIndex].Index, MON_OPTION.MON_FSPD, ref spdHorizontalMopPointer, ref spdHorizontalMopCount, ref spdHorizontalMopRatio))
                {
                    return false;
                }
                if (!dataNative.GetCollectData(allAxes[verticalAxisIndex].Index, MON_OPTION.MON_FSPD, ref spdVerticalMopPointer, ref spdVerticalMopCount, ref spdVerticalMopRatio))
                {
                    return false;
                }

                // All four streams must be the same length; a mismatch throws rather than
                // returning false.
                if (spdHorizontalMopCount != spdVerticalMopCount || horizontalSpdCount != spdHorizontalMopCount)
                {
                    throw new Exception("循圆数据获取异常");
                }

                // Both lists are rebuilt, interleaved horizontal then vertical for each sample.
                this.cspdData.Clear();
                this.fspdData.Clear();
                for (int i = 0; i < horizontalSpdCount; i++)
                {
                    double horizontalSpd = horizontalSpdPointer[i] * horizontalSpdRatio * speedCalcuFactor[0];
                    double verticalSpd = verticalSpdPointer[i] * verticalSpdRatio * speedCalcuFactor[1];
                    double spdHorizontalMop = spdHorizontalMopPointer[i] * spdHorizontalMopRatio * speedCalcuFactor[0];
                    double spdVerticalMop = spdVerticalMopPointer[i] * spdVerticalMopRatio * speedCalcuFactor[1];
                    cspdData.Add(horizontalSpd);
                    cspdData.Add(verticalSpd);
                    fspdData.Add(spdHorizontalMop);
                    fspdData.Add(spdVerticalMop);
                }

                dataNative.FreeCollectData(horizontalSpdPointer);
                dataNative.FreeCollectData(verticalSpdPointer);
                dataNative.FreeCollectData(spdHorizontalMopPointer);
                dataNative.FreeCollectData(spdVerticalMopPointer);
            }

            dataNative.UnLoadCollectFile();
            return true;
        }

        /// <summary>
        /// 生成QecTable参数文件
        /// </summary>
        /// <param name="speed">学习速度</param>
        /// <param name="tableFilePath">生成文件路径</param>
        /// <returns></returns>
        private bool GenerateQECTable(double speed, string tableFilePath)
        {           
            // Builds a compensation table file through the native library from the last positions
            // and log rows. The return value only says whether the call was made; result holds its
            // outcome, Succeed or Failed, and stays Generating if an exception is caught.
            try
            {                
                // A non-positive speed, a blank path or an empty position list fails before result
                // changes.
                if (speed <= 1e-10 || string.IsNullOrWhiteSpace(tableFilePath) || feedPos.Count == 0)
                {
                    return false;
                }

                result = QECTableResult.Generating;

                int nFeedPosCounts = feedPos.Count;
                Pos2D[] feedPos2DArray = new Pos2D[nFeedPosCounts];
                for (int i = 0; i < nFeedPosCounts; ++i)
                {
                    feedPos2DArray[i] = feedPos[i];
                }
                // Native views of the copied position and log arrays, passed by address.
                IntPtr posArrayPtr = Marshal.UnsafeAddrOfPinnedArrayElement(feedPos2DArray, 0);
                Pos2DArray feedPosArray = new Pos2DArray() { Cnt = nFeedPosCounts, Pos2Dptr = posArrayPtr };

                int nLogDataCounts = logData.Count;
                double[,] logData2DArray = new double[nLogDataCounts, LOGDATA_CHLS];
                for (int i = 0; i < nLogDataCounts; ++i)
                {
                    for (int j = 0; j < LOGDATA_CHLS; ++j)
                    {
                        logData2DArray[i, j] = logData[i][j];
                    }
                }
                IntPtr logArrayPtr = Marshal.UnsafeAddrOfPinnedArrayElement(logData2DArray, 0);
                LogDataArray logDataArray = new LogDataArray() { Cnt = nLogDataCounts, LogDataptr = logArrayPtr };

                // The table is built for curStudySpeed and written to qecTableFile.
                bool isSucceed = qecNative.ConstructTableFromData(curStudySpeed, ref feedPosArray, ref logDataArray, qecTableFile);

                // Both inputs are cleared after the call whatever its outcome, so each table
                // consumes them.
                feedPos.Clear();
                logData.Clear();

                result = isSucceed ? QECTableResult.Succeed : QECTableResult.Failed;
                return true;
            }
            catch
            {
                Log.Warning(Localizer.LS("QEC.GenCompTableFailed", "生成补偿序列失败"));
                return false;
            }
        }

        private void ResetQECAdjustFlag()
        {
            // Resets the per-cycle state before a new radius and speed: search flags, the
            // eigen-value error count, stored references and partner-copy flags. finished is reset
            // later, in the area-search branch of AdjustSpdFeedParam.
            isStudySucceed = false;
            isFindCompensateArea = false;
            getEigenErrTimes=0;
            Array.Clear(curEigenValue, 0, curEigenValue.Length);
            for (int i = 0; i < QUARDRANTS; ++i)
            {
                adjustOK[i] = false;
                sndLimitTimes[i] = 0;
                state[i] = ADJRATIO_STATE.ADD_UP;
                isNowMapped[i] = false;
                isHasMapped[i] = false;
            }
        }

        /// <summary>
        /// 调试QEC参数
        /// </summary>
        /// <param name="qecParamValue"></param>
        /// <param name="allAdjustOK"></param>
        /// <returns></returns>
        private bool AdjustSpdFeedParam(ref QECParamGroup[] qecParamValue,ref bool allAdjustOK)
        {
            // Core of the tuning. The first call after a cycle starts estimates starting
            // parameters; later calls judge one measurement through the current main step.
            // qecParamValue receives the trial set for the next run, and allAdjustOK becomes true
            // when no more runs are needed for this radius and speed. A false return ends the
            // study.
            if (this.feedPos.Count == 0)
            {
                return false;
            }

            #region 如果还没找到误差区域，那么先找到4个象限的前馈与误差区域
            if (!isFindCompensateArea)
            {
                // Filled by the native area search with one sample count per area;
                // GetSpdFeedinitParam adds these to each area's begin index.
                int[] areaPoints=new int[QUARDRANTS];
                if (!FindQuardrantsErrorArea(ref areaPoints))
                {
                    return false;
                }
                allAdjustOK = false;

                // Set before the eigen-value call; an eigen failure below clears it again so the
                // area search is repeated on the next run.
                isFindCompensateArea = true;
                QECEigenValueGroup[] qecEigenValues = new QECEigenValueGroup[QUARDRANTS];
                Array.Clear(qecEigenValues,0,qecEigenValues.Length);
                // Starts from the defaults, so quadrants already within limits keep default values
                // and GetSpdFeedinitParam overwrites only the others.
                InitliazeSpdFeedParam(ref qecParamValue);
                // An eigen-value failure counts towards a limit of three consecutive failures,
                // which ends the study. Below that limit another run is requested and the areas
                // are searched again on the next pass.
                if (!GetCircleEigenValue(qecEigenValues))
                {
                    getEigenErrTimes++;
                    isFindCompensateArea = false;
                    if (getEigenErrTimes >= 3)
                    {
                        return false;
                    }
                    allAdjustOK = false;                   
                    return true;
                }
                getEigenErrTimes= 0;

                // finished is reset here for the new radius and speed, then set for every quadrant
                // already within both limits.
                for (int i = 0; i < QUARDRANTS; i++)
                {
                    finished[i] = false;
                }

                for (int i = 0; i < QUARDRANTS; i++)
                {
                    double deltaError = qecEigenValues[i].MaxErr - qecEigenValues[i].MinErr;
                    if (Math.Max(qecEigenValues[i].FirstPeekErr, qecEigenValues[i].SndPeekErr) <= SHARP_ERROR_LIMIT
                        && deltaError <= DELTA_ERROR_LIMIT)
                    {
                        finished[i] = true;
                    }
                    // The measurement with default parameters becomes every quadrant's reference.
                    curEigenValue[i] = qecEigenValues[i];
                }

                // All four are already within limits: the defaults are the result and no further
                // run is needed.
                if (IsFinished())
                {
                    allAdjustOK = true;
                    finishedSteps++;
                    return true;                
                }

                //获取指令速度与反馈速度数据
                if (!GetQECSpdData())
                {
                    // Needs the speed data from the first run, collected because collectDataType
                    // was APOS_SPD_DATA.
                    return false;
                }
                // Starting values come from the speed-error areas; incomplete areas end the study.
                if(!GetSpdFeedinitParam(ref areaPoints,ref qecParamValue))
                {
                    return false;
                }

                for (int i = 0; i < QUARDRANTS; i++)
                {
                    Log.Information(string.Format("D={0},R={1},K={2},C={3},T={4}", qecParamValue[i].Delay,
                        qecParamValue[i].RiseTime, qecParamValue[i].KeepTime, qecParamValue[i].CompValue, qecParamValue[i].AttenuationTConst));
                }
                // The estimate becomes the accepted set and also the next trial, so the first
                // precheck run measures it unchanged.
                qecParamValue.CopyTo(curQECParamGroup,0);
                mainStep = ADJ_SPDFEED_STEP.ADJ_PRECHECK;
                // Counts the area search as the first of the ten budgeted steps of this cycle.
                finishedSteps++;

                // Starts the precheck with clear step flags and a zero run count.
                ResetSpdFeedAdjFlag();
                return true;
            }
            #endregion

            #region 如果已经处于调整过程，那么逐项调整参数

            // Tuning branch: each run's measurement is judged by the method for the current main
            // step.
            QECEigenValueGroup[] eigenValueGroup = new QECEigenValueGroup[QUARDRANTS];
            if (!GetCircleEigenValue(eigenValueGroup))
            {
                getEigenErrTimes++;
                if (getEigenErrTimes >= 3)
                {
                    return false;
                }
                // On an eigen failure the accepted set is run again, up to the three-failure
                // limit.
                curQECParamGroup.CopyTo(qecParamValue, 0);
                allAdjustOK = false;
                return true;
            }
            getEigenErrTimes = 0;
            // Main steps run in a fixed order: precheck, rise type, first rise time, first
            // compensation value, second rise time, second compensation value, third rise time,
            // keep time, attenuation time constant. A step ends when every quadrant is
            // step-finished or finished. Then either the cycle is done or the next step starts
            // with cleared flags. The search stage plus these nine make the ten-step budget.
            switch (mainStep)
            {
                case ADJ_SPDFEED_STEP.ADJ_PRECHECK:
                    {
                        if (!AdjustPreCheck(eigenValueGroup,ref qecParamValue))
                        {
                            return false;
                        }
                        
                        // All quadrants are done with this step: either tuning is complete or the
                        // next step begins.
                        if (IsStepFinished())
                        {
                            if (IsFinished())
                            {
                                allAdjustOK = true;                                
                            }
                            else
                            {
                                mainStep = ADJ_SPDFEED_STEP.ADJ_RISETYPE;
                                ResetSpdFeedAdjFlag();
                            }
                            finishedSteps++;
                        }                        
                    }
                    break;
              
                case ADJ_SPDFEED_STEP.ADJ_RISETYPE:
                    {
                        if (!AdjustRiseType(eigenValueGroup, ref qecParamValue))
                        {
                            return false;
                        }

                        if (IsStepFinished())
                        {
                            if (IsFinished())
                            {
                                allAdjustOK = true;
                            }
                            else
                            {
                                mainStep = ADJ_SPDFEED_STEP.ADJ_FSTRISETIME;
                                ResetSpdFeedAdjFlag();
                            }
                            finishedSteps++;
                        }
                    }
                    break;
                case ADJ_SPDFEED_STEP.ADJ_FSTRISETIME:
                    {
                        if (!AdjustRiseTimeFirst(eigenValueGroup, ref qecParamValue))
                        {
                            return false;
                        }

                        if (IsStepFinished())
                        {
                            if (IsFinished())
                            {
                                allAdjustOK = true;
                            }
                            else
                            {
                                mainStep = ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE;
                                ResetSpdFeedAdjFlag();
                            }
                            finishedSteps++;
                        }
                    }
                    break;
                case ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE:
                    {
                        if (!AdjustCompValueFirst(eigenValueGroup, ref qecParamValue))
                        {
                            return false;
                        }

                        if (IsStepFinished())
                        {
                            if (IsFinished())
                            {
                                allAdjustOK = true;
                            }
                            else
                            {
                                mainStep = ADJ_SPDFEED_STEP.ADJ_SNDRISETIME;
                                ResetSpdFeedAdjFlag();
                            }
                            finishedSteps++;
                        }
                    }
                    break;
                case ADJ_SPDFEED_STEP.ADJ_SNDRISETIME:
                    {
                        if (!AdjustRiseTimeSnd(eigenValueGroup, ref qecParamValue))
                        {
                            return false;
                        }

                        if (IsStepFinished())
                        {
                            if (IsFinished())
                            {
                                allAdjustOK = true;
                            }
                            else
                            {
                                mainStep = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE;
                                ResetSpdFeedAdjFlag();
                            }
                            finishedSteps++;
                        }
                    }
                    break;
                case ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE:
                    {
                        if (!AdjustCompValueSnd(eigenValueGroup, ref qecParamValue))
                        {
                            return false;
                        }

                        if (IsStepFinished())
                        {
                            if (IsFinished())
                            {
                                allAdjustOK = true;
                            }
                            else
                            {
                                mainStep = ADJ_SPDFEED_STEP.ADJ_TRDRISETIME;
                                ResetSpdFeedAdjFlag();
                            }
                            finishedSteps++;
                        }
                    }
                    break;
                case ADJ_SPDFEED_STEP.ADJ_TRDRISETIME:
                    {
                        if (!AdjustRiseTimeTrd(eigenValueGroup, ref qecParamValue))
                        {
                            return false;
                        }
                        
                        if (IsStepFinished())
                        {
                            if (IsFinished())
                            {
                                allAdjustOK = true;
                            }
                            else
                            {
                                mainStep = ADJ_SPDFEED_STEP.ADJ_KEEPTIME;
                                ResetSpdFeedAdjFlag();
                            }
                            finishedSteps++;
                        }
                    }                
                    break;
                case ADJ_SPDFEED_STEP.ADJ_KEEPTIME:
                    {
                        if (!AdjustKeepTime(eigenValueGroup, ref qecParamValue))
                        {
                            return false;
                        }

                        if (IsStepFinished())
                        {
                            if (IsFinished())
                            {
                                allAdjustOK = true;
                            }
                            else
                            {
                                mainStep = ADJ_SPDFEED_STEP.ADJ_TCONST;
                                ResetSpdFeedAdjFlag();
                            }
                            finishedSteps++;
                        }
                    }   
                    break;
                case ADJ_SPDFEED_STEP.ADJ_TCONST:
                    {
                        if (!AdjustAttenuationTConst(eigenValueGroup, ref qecParamValue))
                        {
                            return false;
                        }
                        
                        // The last step ends tuning for the cycle even if some quadrants never met
                        // the limits.
                        if (IsStepFinished())
                        {
                            allAdjustOK = true;
                            finishedSteps++;
                        }
                    }
                    break;
             }


            // Partner copy: an unfinished quadrant whose partner has finished runs once with the
            // partner's trial set. Its own trial and reference are saved first. The next Adjust
            // call keeps the copy only if it passes the loosened limit, and otherwise restores
            // them.
            for (int i = 0; i < QUARDRANTS; i++)
            {
                if (!isHasMapped[i]&&!finished[i]&&finished[axisDirMap[i]])
                {
                    tempCurQECParamGroup[eigenValueMap[i]] = qecParamValue[eigenValueMap[i]];
                    tempEigenValue[i] = curEigenValue[i];
                    qecParamValue[eigenValueMap[i]] = qecParamValue[eigenValueMap[axisDirMap[i]]];
                    isNowMapped[i] = true;
                    isHasMapped[i] = true;
                }
            }


            return true;
            #endregion

                
        }

        /// <summary>
        /// 调整衰减系数
        /// 补偿终点后，衰减
        /// </summary>
        /// <returns></returns>
        private bool AdjustAttenuationTConst(QECEigenValueGroup[] eigenValueGroup, ref QECParamGroup[] qecParamValue)
        {
            // Last tuning step. Only quadrants whose minorStep is ADJ_TCONST_UP, set when
            // keep-time tuning ends, are searched. As in every Adjust method, each slot's trial is
            // first reset to the accepted set, so finished and step-finished quadrants rerun
            // unchanged, and a new trial is then built from the measurement.
            if (eigenValueGroup == null || qecParamValue == null)
            {
                return false;
            }
            for (int i = 0; i < QUARDRANTS; i++)
            {
                // Resets the trial to the accepted set; the branches below may change one field of
                // it.
                qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];

                if (!finished[i])
                {
                    double deltaErr = eigenValueGroup[i].MaxErr - eigenValueGroup[i].MinErr;
                    double sndPeekErr = Math.Max(eigenValueGroup[i].FirstPeekErr, eigenValueGroup[i].SndPeekErr);
                    // The run just measured used the partner's set. Keep it as accepted if it
                    // passes the loosened limit; otherwise restore the saved trial and reference.
                    if (isNowMapped[i])
                    {
                        isNowMapped[i] = false;
                        if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT * 1.5)
                        {
                            curQECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[axisDirMap[i]]];
                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                            curEigenValue[i] = eigenValueGroup[i];
                            finished[i] = true;
                        }
                        else
                        {
                            qecParamValue[eigenValueMap[i]] = tempCurQECParamGroup[eigenValueMap[i]];
                            curEigenValue[i] = tempEigenValue[i];
                        }
                    }
                    else if (!isStepFinished[i])
                    {
                        // Error range of the accepted set, the baseline this trial must beat.
                        double preDeltaErr=curEigenValue[i].MaxErr-curEigenValue[i].MinErr;
                        switch (minorStep[i])
                        {                                                        
                            #region 调整衰减时间常数增大趋势
                            case ADJ_SPDFEED_STEP.ADJ_TCONST_UP:
                                {
                                    // Within limits: the tested value, accepted plus one, is
                                    // adopted and the quadrant finishes.
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] =eigenValueGroup[i] ;
                                        ++curQECParamGroup[eigenValueMap[i]].AttenuationTConst;
                                        qecParamValue[eigenValueMap[i]].AttenuationTConst = curQECParamGroup[eigenValueMap[i]].AttenuationTConst;
                                    }
                                    else if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr < preDeltaErr)
                                    {
                                        // Improved but not yet within limits: adopt the tested
                                        // value and test one more. With accepted 5, a trial of 6
                                        // that narrows the range makes 6 accepted and 7 the next
                                        // trial.
                                        curEigenValue[i] = eigenValueGroup[i];
                                        ++curQECParamGroup[eigenValueMap[i]].AttenuationTConst;
                                        qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                        ++qecParamValue[eigenValueMap[i]].AttenuationTConst;
                                    }
                                    else
                                    {
                                        // No improvement: the step ends with the accepted value
                                        // unchanged.
                                        isStepFinished[i] = true;
                                        qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                    }                                    
                                }                            
                                break;
                            #endregion
                        }
                        // At the run cap the quadrant is closed with its accepted values.
                        if (curStepTimes == STEP_MAX_TIME)
                        {
                            finished[i] = true;
                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 调整补偿序列持续时间（插补间隔长度）
        /// </summary>
        /// <returns></returns>
        private bool AdjustKeepTime(QECEigenValueGroup[] eigenValueGroup, ref QECParamGroup[] qecParamValue)
        {
            // Grows KeepTime by keepTimeStep while each trial narrows the error range with both
            // peaks within SHARP_ERROR_LIMIT. The first failure ends the step and seeds the
            // time-constant step with a trial of AttenuationTConst plus one.
            if (eigenValueGroup == null || qecParamValue == null)
            {
                return false;
            }

            for (int i = 0; i < QUARDRANTS; i++)
            {
                qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                //遍历每个象限
                double deltaErr = eigenValueGroup[i].MaxErr - eigenValueGroup[i].MinErr;
                double sndPeekErr = Math.Max(eigenValueGroup[i].FirstPeekErr, eigenValueGroup[i].SndPeekErr);
                // A partner copy is judged first, as in the other steps.
                if (isNowMapped[i])
                {
                    isNowMapped[i] = false;
                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT * 1.5)
                    {
                        curQECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[axisDirMap[i]]];
                        qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                        curEigenValue[i] = eigenValueGroup[i];
                        finished[i] = true;
                    }
                    else
                    {
                        qecParamValue[eigenValueMap[i]] = tempCurQECParamGroup[eigenValueMap[i]];
                        curEigenValue[i] = tempEigenValue[i];
                    }
                }
                else if (!isStepFinished[i])
                {
                    double preDeltaErr = curEigenValue[i].MaxErr - curEigenValue[i].MinErr;
                    // Within limits: adopt the tested keep time.
                    if (!finished[i]&&sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                    {
                        finished[i] = true;
                        curEigenValue[i] = eigenValueGroup[i];
                        curQECParamGroup[eigenValueMap[i]].KeepTime+=keepTimeStep;
                        qecParamValue[eigenValueMap[i]].KeepTime =curQECParamGroup[eigenValueMap[i]].KeepTime;
                    }

                    if (!finished[i])
                    {
                        // Improved: adopt the tested value and test one more step. With accepted
                        // 5, a step of 1 and a better trial of 6, 6 is adopted and 7 is tried.
                        if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr < preDeltaErr)
                        {
                            curEigenValue[i] = eigenValueGroup[i];
                            curQECParamGroup[eigenValueMap[i]].KeepTime += keepTimeStep;
                            qecParamValue[eigenValueMap[i]].KeepTime = curQECParamGroup[eigenValueMap[i]].KeepTime;

                            qecParamValue[eigenValueMap[i]].KeepTime += keepTimeStep;
                        }
                        else
                        {
                            // Otherwise go back to the accepted set and hand over to ADJ_TCONST_UP
                            // with the time constant one higher.
                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                            qecParamValue[eigenValueMap[i]].AttenuationTConst++;
                            isStepFinished[i] = true;
                            minorStep[i] = ADJ_SPDFEED_STEP.ADJ_TCONST_UP;
                        }
                        if (curStepTimes == STEP_MAX_TIME)
                        {
                            finished[i] = true;
                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 调整第二个正向突出区持续时间
        /// </summary>
        /// <returns></returns>
        private bool AdjustRiseTimeTrd(QECEigenValueGroup[] eigenValueGroup, ref QECParamGroup[] qecParamValue)
        {
            // Third rise-time search, in steps of 1 in either direction. It starts in
            // ADJ_TRDRISETIME_DOWN or ADJ_TRDRISETIME_UP with a trial already one off, set by the
            // second compensation search. A first failure downward flips to upward. A failure
            // after progress, or upward, ends the step and seeds keep-time tuning with KeepTime
            // plus keepTimeStep.
            if (eigenValueGroup == null || qecParamValue == null)
            {
                return false;
            }

            for (int i = 0; i < QUARDRANTS; i++)
            {
                qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];

                if (!finished[i])
                {
                    double deltaErr = eigenValueGroup[i].MaxErr - eigenValueGroup[i].MinErr;
                    double sndPeekErr = Math.Max(eigenValueGroup[i].FirstPeekErr, eigenValueGroup[i].SndPeekErr);
                    if (isNowMapped[i])
                    {
                        isNowMapped[i] = false;
                        if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT * 1.5)
                        {
                            curQECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[axisDirMap[i]]];
                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                            curEigenValue[i] = eigenValueGroup[i];
                            finished[i] = true;
                        }
                        else
                        {
                            qecParamValue[eigenValueMap[i]] = tempCurQECParamGroup[eigenValueMap[i]];
                            curEigenValue[i] = tempEigenValue[i];

                        }
                    }                    
                    //此处表示还在调整中
                    else if (!isStepFinished[i])
                    {
                        double preDeltaErr = curEigenValue[i].MaxErr - curEigenValue[i].MinErr;
                        switch (minorStep[i])
                        {                        
                            // First downward trial.
                            case ADJ_SPDFEED_STEP.ADJ_TRDRISETIME_DOWN:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        // Within limits: adopt the decrease, not below 0.
                                        finished[i] = true;
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime-=1;
                                        if (curQECParamGroup[eigenValueMap[i]].RiseTime < 0)
                                        {
                                            curQECParamGroup[eigenValueMap[i]].RiseTime = 0;
                                        }
                                        qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                    }
                                    else if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr < preDeltaErr)
                                    {
                                        // Improved: adopt it and test one lower. A trial below 0
                                        // instead ends the step at the accepted value and hands
                                        // over to keep time.
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime-=1;
                                        qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                        qecParamValue[eigenValueMap[i]].RiseTime-=1;
                                        if (qecParamValue[eigenValueMap[i]].RiseTime < 0)
                                        {
                                            qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                            isStepFinished[i] = true;

                                            qecParamValue[eigenValueMap[i]].KeepTime += keepTimeStep;
                                            minorStep[i] = ADJ_SPDFEED_STEP.ADJ_KEEPTIME;
                                        }
                                        else
                                        {
                                            minorStep[i] = ADJ_SPDFEED_STEP.ADJ_TRDRISETIME_TODOWN;
                                        }
                                    }                                    
                                    else
                                    {
                                        // The first decrease did not help, so try one above the
                                        // accepted value instead.
                                        qecParamValue[eigenValueMap[i]].RiseTime =curQECParamGroup[eigenValueMap[i]].RiseTime;
                                        qecParamValue[eigenValueMap[i]].RiseTime++;
                                        minorStep[i] = ADJ_SPDFEED_STEP.ADJ_TRDRISETIME_UP;
                                    }
                                }                            
                                break;

                            // Continuing downward after at least one improvement; a failure now
                            // ends the step.
                            case ADJ_SPDFEED_STEP.ADJ_TRDRISETIME_TODOWN:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime-=1;
                                        if (curQECParamGroup[eigenValueMap[i]].RiseTime < 0)
                                        {
                                            curQECParamGroup[eigenValueMap[i]].RiseTime = 0;
                                        }
                                        qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                    }
                                    else if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr < preDeltaErr)
                                    {
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime-=1;
                                        qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                        qecParamValue[eigenValueMap[i]].RiseTime-=1;
                                        if (qecParamValue[eigenValueMap[i]].RiseTime <0)
                                        {
                                            qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                            isStepFinished[i] = true;

                                            qecParamValue[eigenValueMap[i]].KeepTime += keepTimeStep;
                                            minorStep[i] = ADJ_SPDFEED_STEP.ADJ_KEEPTIME;
                                        }
                                    }
                                    else
                                    {
                                        qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                        qecParamValue[eigenValueMap[i]].KeepTime += keepTimeStep;
                                        minorStep[i] = ADJ_SPDFEED_STEP.ADJ_KEEPTIME;
                                        isStepFinished[i] = true;
                                    }
                                }
                                break;

                            // First upward trial, either from the start or after the downward
                            // trial failed.
                            case ADJ_SPDFEED_STEP.ADJ_TRDRISETIME_UP:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime+=1;
                                        qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                    }
                                    else if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr < preDeltaErr)
                                    {
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime+=1;
                                        qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                        // Improved: adopt it, test one more and continue in
                                        // ADJ_TRDRISETIME_TOUP.
                                        qecParamValue[eigenValueMap[i]].RiseTime+=1;
                                        minorStep[i] = ADJ_SPDFEED_STEP.ADJ_TRDRISETIME_TOUP;
                                    }
                                    else 
                                    {
                                        // No improvement: keep the accepted rise time and move on
                                        // to keep time.
                                        qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                        qecParamValue[eigenValueMap[i]].KeepTime += keepTimeStep;
                                        minorStep[i] = ADJ_SPDFEED_STEP.ADJ_KEEPTIME;
                                        isStepFinished[i] = true;
                                    }
                                }
                                break;
                            
                            // Continuing upward; keeps climbing while each trial improves.
                            case ADJ_SPDFEED_STEP.ADJ_TRDRISETIME_TOUP:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime+=1;
                                        qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                    }
                                    else if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr < preDeltaErr)
                                    {
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime+=1;
                                        qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                        qecParamValue[eigenValueMap[i]].RiseTime+=1;
                                    }
                                    else
                                    {
                                        qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                        qecParamValue[eigenValueMap[i]].KeepTime += keepTimeStep;
                                        minorStep[i] = ADJ_SPDFEED_STEP.ADJ_KEEPTIME;
                                        isStepFinished[i] = true;
                                    }
                                }
                                break;
                        }
                        if (curStepTimes == STEP_MAX_TIME)
                        {
                            finished[i] = true;
                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                        }
                    }                                       
                }
            }
            return true;
        }

        /// <summary>
        /// 调整第二个负突出补偿值的大小
        /// </summary>
        /// <returns></returns>
        private bool AdjustCompValueSnd(QECEigenValueGroup[] eigenValueGroup, ref QECParamGroup[] qecParamValue)
        {            
            // Second compensation-value search in steps of SPD_FEED_VALUE_STEP2, in the direction
            // chosen by the second rise-time search. Upward it keeps growing while MaxErr stays
            // below 1e-4 and the second peak is clearly negative or the second valley lies just
            // below zero. Downward it shrinks until that shape appears or the value would go
            // negative. The step ends by seeding the third rise-time search with RiseTime one
            // lower if it is above 1, else one higher.
            if (eigenValueGroup == null || qecParamValue == null)
            {
                return false;
            }

            for (int i = 0; i < QUARDRANTS; i++)
            {
                qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];

                if (!finished[i])
                {
                    double deltaErr = eigenValueGroup[i].MaxErr - eigenValueGroup[i].MinErr;
                    double sndPeekErr = Math.Max(eigenValueGroup[i].FirstPeekErr, eigenValueGroup[i].SndPeekErr);
                    if (isNowMapped[i])
                    {
                        isNowMapped[i] = false;
                        if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT * 1.5)
                        {
                            curQECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[axisDirMap[i]]];
                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                            curEigenValue[i] = eigenValueGroup[i];
                            finished[i] = true;
                        }
                        else
                        {
                            qecParamValue[eigenValueMap[i]] = tempCurQECParamGroup[eigenValueMap[i]];
                            curEigenValue[i] = tempEigenValue[i];
                        }
                    }
                    else if (!isStepFinished[i])
                    {
                        // sndErr is this run's MaxErr and preSndErr is this run's SndPeekErr;
                        // neither comes from the reference.
                        double sndErr = eigenValueGroup[i].MaxErr;
                        double preSndErr = eigenValueGroup[i].SndPeekErr;
                        switch (minorStep[i])
                        {
                            //调整增大方向补偿值操作
                            #region Case Adjust Increase CompValue
                            case ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_UP:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        // Within limits: adopt the tested value, accepted plus the
                                        // step.
                                        finished[i] = true;
                                        curEigenValue[i] = eigenValueGroup[i];                                        
                                        curQECParamGroup[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP2;
                                        qecParamValue[eigenValueMap[i]].CompValue = curQECParamGroup[eigenValueMap[i]].CompValue;
                                    }
                                    else
                                    {
                                        bool isFirstErrorIsPositive = sndErr < 1e-4;
                                        bool isNeedErrorPositive =
                                            preSndErr < -1e-4;
                                        bool isGreenErr = eigenValueGroup[i].SndValleyErr>-2e-4&&eigenValueGroup[i].SndValleyErr<0;
                                        
                                        // The shape still calls for more. Adopt the tested value,
                                        // raise the accepted time constant by one if the lowest
                                        // point is the second valley, and test one more step. With
                                        // accepted 0.4, 0.5 is adopted and 0.6 tried.
                                        if (isFirstErrorIsPositive && (isNeedErrorPositive || isGreenErr))
                                        {
                                            curQECParamGroup[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP2;
                                            
                                            curEigenValue[i] = eigenValueGroup[i];
                                            if(eigenValueGroup[i].SndValleyErr==eigenValueGroup[i].MinErr)
                                            {
                                                curQECParamGroup[eigenValueMap[i]].AttenuationTConst += 1;
                                            }                                            
                                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                            qecParamValue[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP2;
                                        }
                                        else
                                        {
                                            // The shape no longer calls for more: keep the
                                            // accepted value and hand over to the third rise-time
                                            // search.
                                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                            if (qecParamValue[eigenValueMap[i]].RiseTime > 1)                                        
                                            {
                                                qecParamValue[eigenValueMap[i]].RiseTime -= 1;
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_TRDRISETIME_DOWN;
                                            }
                                            else
                                            {                                                
                                                qecParamValue[eigenValueMap[i]].RiseTime += 1;
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_TRDRISETIME_UP;
                                            }
                                            isStepFinished[i] = true;
                                        }
                                    }
                                }
                                break;
                            #endregion

                            //调整减小方向补偿值操作
                            #region Case Adjust Decrease CompValue
                            case ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_DOWN:
                                {
                                    // On the downward side the accepted value already equals the
                                    // tested one, so a pass only records the measurement.
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] = eigenValueGroup[i];                                        
                                    }
                                    else if (qecParamValue[eigenValueMap[i]].CompValue < 0)
                                    {                                        
                                        // A negative accepted value is set to 0 and the quadrant
                                        // is closed.
                                        qecParamValue[eigenValueMap[i]].CompValue = 0;
                                        curQECParamGroup[eigenValueMap[i]].CompValue = 
                                            qecParamValue[eigenValueMap[i]].CompValue;
                                        finished[i] = true;
                                    }
                                    else
                                    {
                                        // The measurement becomes the reference, and the trial is
                                        // reset to the accepted set.
                                        curEigenValue[i] = eigenValueGroup[i];
                                        qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                        bool isFirstErrorIsPositive = Math.Max(eigenValueGroup[i].FirstPeekErr,
                                            eigenValueGroup[i].SndPeekErr) < 1e-4;                                     
                                        bool isNeedErrorPositive =
                                            preSndErr < -1e-4;
                                        bool isGreenErr = eigenValueGroup[i].SndValleyErr>-2e-4&&eigenValueGroup[i].SndValleyErr<0;
                                        // Target shape reached: hand over to the third rise-time
                                        // search.
                                        if (isFirstErrorIsPositive && (isNeedErrorPositive || isGreenErr))
                                        {                                            
                                            if (qecParamValue[eigenValueMap[i]].RiseTime > 1)
                                            {                                                
                                                qecParamValue[eigenValueMap[i]].RiseTime -= 1;
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_TRDRISETIME_DOWN;
                                            }
                                            else
                                            {
                                                qecParamValue[eigenValueMap[i]].RiseTime+= 1;
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_TRDRISETIME_UP;
                                            }
                                            isStepFinished[i] = true;
                                        }
                                        else
                                        {
                                            // The lowest point is the second valley, so the time
                                            // constant is raised by one in both sets.
                                            if(eigenValueGroup[i].SndValleyErr==eigenValueGroup[i].MinErr)
                                            {
                                                curQECParamGroup[eigenValueMap[i]].AttenuationTConst += 1;
                                                qecParamValue[eigenValueMap[i]].AttenuationTConst=curQECParamGroup[eigenValueMap[i]].AttenuationTConst;
                                            }
                                            // Test one step lower, with the accepted value moving
                                            // along with the trial. A negative result closes the
                                            // quadrant at the old value. With accepted 0.3, both
                                            // the trial and the accepted value become 0.2.
                                            qecParamValue[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP2;
                                            if (qecParamValue[eigenValueMap[i]].CompValue < 0)
                                            {
                                                qecParamValue[eigenValueMap[i]].CompValue = curQECParamGroup[eigenValueMap[i]].CompValue;
                                                finished[i] = true;
                                            }
                                            curQECParamGroup[eigenValueMap[i]].CompValue = qecParamValue[eigenValueMap[i]].CompValue;
                                        }
                                    }                                   
                                }
                                break;
                            #endregion
                        }
                        if (curStepTimes == STEP_MAX_TIME)
                        {
                            finished[i] = true;
                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 调整第二个突出区上升段延时时间
        /// </summary>
        /// <returns></returns>
        private bool AdjustRiseTimeSnd(QECEigenValueGroup[] eigenValueGroup, ref QECParamGroup[] qecParamValue)
        {
            // Second rise-time search in steps of RISE_TIME_STEPT2, entered two up or two down
            // from the first compensation search. Upward trials continue while FirstPeekErr stays
            // above 5e-5 and the range grows by less than SHARP_ERROR_LIMIT. Downward trials
            // continue while FirstPeekErr stays below 5e-5 and the range grows by at most 1e-4.
            // Exits choose the time constant or the compensation direction from the accepted
            // peaks.
            if (eigenValueGroup == null || qecParamValue == null)
            {
                return false;
            }

            for (int i = 0; i < QUARDRANTS; i++)
            {
                qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];

                if (!finished[i])
                {
                    double deltaErr = eigenValueGroup[i].MaxErr - eigenValueGroup[i].MinErr;
                    double sndPeekErr = Math.Max(eigenValueGroup[i].FirstPeekErr, eigenValueGroup[i].SndPeekErr);
                    if (isNowMapped[i])
                    {
                        isNowMapped[i] = false;
                        if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT * 1.5)
                        {
                            curQECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[axisDirMap[i]]];
                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                            curEigenValue[i] = eigenValueGroup[i];
                            finished[i] = true;
                        }
                        else
                        {
                            qecParamValue[eigenValueMap[i]] = tempCurQECParamGroup[eigenValueMap[i]];
                            curEigenValue[i] = tempEigenValue[i];
                        }
                    }
                    //此处表示还在调整中
                    else if (!isStepFinished[i])
                    {
                        double preDeltaErr = curEigenValue[i].MaxErr - curEigenValue[i].MinErr;
                        ADJ_SPDFEED_STEP curMinorStep = minorStep[i];
                        switch (curMinorStep)
                        {
                            #region Case Adjust Increase RiseTime
                            case ADJ_SPDFEED_STEP.ADJ_SNDRISETIME_UP:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT2;
                                        qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                    }
                                    else
                                    {
                                        // Stores the reference range the first time a trial widens
                                        // it; until then lastMaxDelta still holds 100.
                                        if (deltaErr > preDeltaErr && lastMaxDelta[i] == 100)
                                        {
                                            lastMaxDelta[i] = preDeltaErr;
                                        }
                                        bool isDoubleSpksPositive = eigenValueGroup[i].FirstPeekErr > 5e-5;

                                        // A trial counts as better if its range grew by less than
                                        // SHARP_ERROR_LIMIT. For example, a reference range of
                                        // 1.3e-3 accepts trials up to just under 1.5e-3.
                                        bool isDeltaErrDecrease = deltaErr < preDeltaErr + SHARP_ERROR_LIMIT/*可调*/;
                                        if (isDoubleSpksPositive && isDeltaErrDecrease)
                                        {
                                            // Both conditions hold: adopt the increase, test two
                                            // more and continue in ADJ_SNDRISETIME_TOUP.
                                            curEigenValue[i] = eigenValueGroup[i];
                                            curQECParamGroup[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT2;
                                            qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                            qecParamValue[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT2;
                                            minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDRISETIME_TOUP;
                                        }
                                        else
                                        {
                                            // The increase is adopted only if the range did not
                                            // grow too much; either way the rise-time search stops
                                            // here.
                                            if (isDeltaErrDecrease)
                                            {
                                                curEigenValue[i] = eigenValueGroup[i];
                                                curQECParamGroup[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT2;
                                                qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                            }

                                            // The exit is chosen from the accepted measurement:
                                            // peaks above SHARP_ERROR_LIMIT call for less
                                            // compensation.
                                            if (Math.Max(curEigenValue[i].FirstPeekErr,
                                                curEigenValue[i].SndPeekErr) > SHARP_ERROR_LIMIT)
                                            {
                                                // A time constant above 1, with the second valley
                                                // above the minimum, is lowered first in the
                                                // ADJ_SNDTCONST_DOWN sub-state, without ending the
                                                // step.
                                                if (qecParamValue[eigenValueMap[i]].AttenuationTConst >1
                                                    && curEigenValue[i].SndValleyErr>curEigenValue[i].MinErr)
                                                {
                                                    qecParamValue[eigenValueMap[i]].AttenuationTConst-=1;
                                                    minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDTCONST_DOWN;
                                                }
                                                else
                                                {
                                                    // Otherwise the accepted compensation drops by
                                                    // SPD_FEED_VALUE_STEP and the second compensation
                                                    // search continues downward. A negative result is
                                                    // undone and the quadrant closed.
                                                    curQECParamGroup[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP;
                                                    qecParamValue[eigenValueMap[i]].CompValue = curQECParamGroup[eigenValueMap[i]].CompValue;

                                                    minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_DOWN;
                                                    isStepFinished[i] = true;
                                                    if (qecParamValue[eigenValueMap[i]].CompValue < 0)
                                                    {
                                                        qecParamValue[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP;
                                                        curQECParamGroup[eigenValueMap[i]].CompValue = qecParamValue[eigenValueMap[i]].CompValue;
                                                        finished[i] = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Small peaks: hand over to the second compensation
                                                // search upward, with a trial SPD_FEED_VALUE_STEP2
                                                // higher.
                                                qecParamValue[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP2;

                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_UP;
                                                isStepFinished[i] = true;
                                            }
                                        }
                                    }
                                }
                                break;
                            #endregion

                            #region Case Adjust Increase RiseTime Level2
                            case ADJ_SPDFEED_STEP.ADJ_SNDRISETIME_TOUP:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT2;
                                        qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                    }
                                    else
                                    {
                                        if (deltaErr > preDeltaErr && lastMaxDelta[i] == 100)
                                        {
                                            lastMaxDelta[i] = preDeltaErr;
                                        }
                                        bool isDoubleSpksPositive = eigenValueGroup[i].FirstPeekErr > 5e-5;

                                        // Later upward trials must also stay below lastMaxDelta
                                        // plus 5e-4. While lastMaxDelta is still 100, that cap
                                        // cannot bind.
                                        bool isDeltaErrDecrease = deltaErr < preDeltaErr + SHARP_ERROR_LIMIT && deltaErr < lastMaxDelta[i]+5e-4;
                                        if (isDoubleSpksPositive && isDeltaErrDecrease)
                                        {
                                            curEigenValue[i] = eigenValueGroup[i];
                                            curQECParamGroup[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT2;
                                            qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                            qecParamValue[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT2;
                                        }
                                        else
                                        {
                                            if (isDeltaErrDecrease)
                                            {
                                                curEigenValue[i] = eigenValueGroup[i];
                                                curQECParamGroup[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT2;
                                                qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                            }

                                            if (Math.Max(curEigenValue[i].FirstPeekErr,
                                                curEigenValue[i].SndPeekErr) > SHARP_ERROR_LIMIT)
                                            {
                                                if (qecParamValue[eigenValueMap[i]].AttenuationTConst >1
                                                    && curEigenValue[i].SndValleyErr>curEigenValue[i].MinErr)
                                                {
                                                    qecParamValue[eigenValueMap[i]].AttenuationTConst-=1;
                                                    minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDTCONST_DOWN;
                                                }
                                                else
                                                {
                                                    curQECParamGroup[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP;
                                                    qecParamValue[eigenValueMap[i]].CompValue = curQECParamGroup[eigenValueMap[i]].CompValue;

                                                    minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_DOWN;
                                                    isStepFinished[i] = true;
                                                    if (curQECParamGroup[eigenValueMap[i]].CompValue < 0)
                                                    {
                                                        qecParamValue[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP;
                                                        curQECParamGroup[eigenValueMap[i]].CompValue = qecParamValue[eigenValueMap[i]].CompValue;
                                                        finished[i] = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                qecParamValue[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP2;

                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_UP;
                                                isStepFinished[i] = true;
                                            }
                                        }
                                    }
                                }
                                break;
                            #endregion

                            // Lowers the time constant one unit at a time, never below 1, after
                            // the rise-time search stopped with large peaks.
                            case ADJ_SPDFEED_STEP.ADJ_SNDTCONST_DOWN:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].AttenuationTConst--;
                                        if(curQECParamGroup[eigenValueMap[i]].AttenuationTConst<1)
                                        {
                                            curQECParamGroup[eigenValueMap[i]].AttenuationTConst = 1;                                          
                                        }
                                        qecParamValue[eigenValueMap[i]].AttenuationTConst = curQECParamGroup[eigenValueMap[i]].AttenuationTConst;
                                    }
                                    else
                                    {
                                        // A trial is kept when SndPeekErr is at least -1e-4, the
                                        // range narrowed and the second valley stays above the
                                        // minimum.
                                        bool isCurErrorPositive = eigenValueGroup[i].SndPeekErr >= -0.1e-3;
                                        bool isDeltaErrDecrease = deltaErr < preDeltaErr;
                                        bool isGreenErr =
                                            eigenValueGroup[i].SndValleyErr > eigenValueGroup[i].MinErr;

                                        if (isCurErrorPositive && isDeltaErrDecrease && isGreenErr)
                                        {
                                            // Adopt the lower constant. At 1 or below, choose the
                                            // compensation direction from the accepted peaks and
                                            // end the step; otherwise test one lower.
                                            curEigenValue[i] = eigenValueGroup[i];
                                            curQECParamGroup[eigenValueMap[i]].AttenuationTConst--;
                                            qecParamValue[eigenValueMap[i]].AttenuationTConst = curQECParamGroup[eigenValueMap[i]].AttenuationTConst;
                                            if (qecParamValue[eigenValueMap[i]].AttenuationTConst <=1)
                                            {
                                                if(Math.Max(curEigenValue[i].FirstPeekErr,curEigenValue[i].SndPeekErr)<SHARP_ERROR_LIMIT)
                                                {
                                                    qecParamValue[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP2;
                                                    minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_UP;                                                    
                                                }
                                                else
                                                {
                                                    qecParamValue[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP2;
                                                    if (qecParamValue[eigenValueMap[i]].CompValue < 0)
                                                    {
                                                        qecParamValue[eigenValueMap[i]].CompValue = curQECParamGroup[eigenValueMap[i]].CompValue;
                                                        finished[i] = true;
                                                    }
                                                    curQECParamGroup[eigenValueMap[i]].CompValue = qecParamValue[eigenValueMap[i]].CompValue;
                                                    minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_DOWN;
                                                }                                                
                                                isStepFinished[i] = true;
                                            }
                                            else
                                            {
                                                qecParamValue[eigenValueMap[i]].AttenuationTConst--;
                                            }
                                        }
                                        else
                                        {
                                            // The second peak is too negative but the trial is
                                            // otherwise better. Adopt the lower constant, closing
                                            // the quadrant if it would drop below 1, then choose
                                            // the compensation direction and end the step.
                                            if (!isCurErrorPositive && isDeltaErrDecrease && isGreenErr)
                                            {
                                                curEigenValue[i] = eigenValueGroup[i];
                                                curQECParamGroup[eigenValueMap[i]].AttenuationTConst--;
                                                if(curQECParamGroup[eigenValueMap[i]].AttenuationTConst<1)
                                                {
                                                    curQECParamGroup[eigenValueMap[i]].AttenuationTConst=1;
                                                    finished[i] = true;
                                                }
                                                qecParamValue[eigenValueMap[i]].AttenuationTConst = curQECParamGroup[eigenValueMap[i]].AttenuationTConst;
                                            }
                                            
                                            if (Math.Max(curEigenValue[i].FirstPeekErr,
                                                curEigenValue[i].SndPeekErr)
                                                < SHARP_ERROR_LIMIT)
                                            {
                                                qecParamValue[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP2;
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_UP;
                                            }
                                            else
                                            {
                                                qecParamValue[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP2;
                                                if (qecParamValue[eigenValueMap[i]].CompValue < 0)
                                                {
                                                    qecParamValue[eigenValueMap[i]].CompValue = curQECParamGroup[eigenValueMap[i]].CompValue;
                                                    finished[i] = true;
                                                }
                                                curQECParamGroup[eigenValueMap[i]].CompValue = qecParamValue[eigenValueMap[i]].CompValue;
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_DOWN;
                                            }
                                            isStepFinished[i] = true;
                                        }
                                    }
                                }
                                break;
                            #region Case Adjust Decrease RiseTime
                            // First downward rise-time trial.
                            case ADJ_SPDFEED_STEP.ADJ_SNDRISETIME_DOWN:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime-=RISE_TIME_STEPT2;
                                        if (curQECParamGroup[eigenValueMap[i]].RiseTime < 0)
                                        {
                                            curQECParamGroup[eigenValueMap[i]].RiseTime = 0;
                                        }
                                        qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                    }
                                    else if (eigenValueGroup[i].FirstPeekErr >= 5e-5
                                        || deltaErr > preDeltaErr + 1e-4)
                                    {
                                        // A clear first peak, or a range more than 1e-4 wider,
                                        // means trying two above the accepted value instead.
                                        qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]]; 
                                        qecParamValue[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT2;
                                        minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDRISETIME_UP;
                                    }
                                    else
                                    {
                                        // Improved: adopt the decrease and test two lower.
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime -= RISE_TIME_STEPT2;
                                        qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                        qecParamValue[eigenValueMap[i]].RiseTime -= RISE_TIME_STEPT2;
                                        // A trial below 0 ends the search at the accepted rise
                                        // time and picks the compensation direction. A decrease
                                        // that would go negative turns into an increase, with both
                                        // accepted and trial set to accepted plus
                                        // SPD_FEED_VALUE_STEP2. For example, accepted 0.05 gives a
                                        // trial of -0.05, so both become 0.15.
                                        if (qecParamValue[eigenValueMap[i]].RiseTime < 0)
                                        {
                                            qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                            isStepFinished[i] = true;

                                            if (Math.Max(curEigenValue[i].FirstPeekErr,
                                                curEigenValue[i].SndPeekErr) < SHARP_ERROR_LIMIT)
                                            {
                                                qecParamValue[eigenValueMap[i]].CompValue 
                                                    += SPD_FEED_VALUE_STEP2;
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_UP;
                                            }
                                            else
                                            {
                                                qecParamValue[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP2;
                                                if (qecParamValue[eigenValueMap[i]].CompValue < 0)
                                                {
                                                    qecParamValue[eigenValueMap[i]].CompValue =
                                                        curQECParamGroup[eigenValueMap[i]].CompValue
                                                        = curQECParamGroup[eigenValueMap[i]].CompValue + SPD_FEED_VALUE_STEP2;
                                                    minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_UP;
                                                }
                                                else
                                                {
                                                    curQECParamGroup[eigenValueMap[i]].CompValue = qecParamValue[eigenValueMap[i]].CompValue;
                                                    minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_DOWN;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise continue downward; a later failure ends
                                            // the step.
                                            minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDRISETIME_TODOWN;
                                        }
                                    }
                                }
                                break;
                            #endregion

                            #region Case Adjust Decrease RiseTime Level2
                            // Continuing downward. Unlike the first downward case, a failure here
                            // ends the search through the same exits as the upward cases.
                            case ADJ_SPDFEED_STEP.ADJ_SNDRISETIME_TODOWN:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime-=RISE_TIME_STEPT2;
                                        if (curQECParamGroup[eigenValueMap[i]].RiseTime < 0)
                                        {
                                            curQECParamGroup[eigenValueMap[i]].RiseTime = 0;
                                        }
                                        qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                    }
                                    else if (eigenValueGroup[i].FirstPeekErr >= 5e-5
                                        || deltaErr > preDeltaErr + 1e-4)
                                    {
                                        if (Math.Max(curEigenValue[i].FirstPeekErr,
                                            curEigenValue[i].SndPeekErr) > SHARP_ERROR_LIMIT)
                                        {
                                            if (qecParamValue[eigenValueMap[i]].AttenuationTConst > 1
                                                && curEigenValue[i].SndValleyErr > curEigenValue[i].MinErr)
                                            {
                                                qecParamValue[eigenValueMap[i]].AttenuationTConst -= 1;
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDTCONST_DOWN;
                                            }
                                            else
                                            {
                                                curQECParamGroup[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP;
                                                qecParamValue[eigenValueMap[i]].CompValue = curQECParamGroup[eigenValueMap[i]].CompValue;
                                                if (qecParamValue[eigenValueMap[i]].CompValue < 0)
                                                {
                                                    qecParamValue[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP;
                                                    curQECParamGroup[eigenValueMap[i]].CompValue = qecParamValue[eigenValueMap[i]].CompValue;
                                                    finished[i] = true;
                                                }
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_DOWN;
                                                isStepFinished[i] = true;
                                            }
                                        }
                                        else
                                        {
                                            qecParamValue[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP2;

                                            minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_UP;
                                            isStepFinished[i] = true;
                                        }
                                    }
                                    else
                                    {
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime -= RISE_TIME_STEPT2;
                                        qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                        qecParamValue[eigenValueMap[i]].RiseTime -= RISE_TIME_STEPT2;
                                        if (qecParamValue[eigenValueMap[i]].RiseTime < 0)
                                        {
                                            qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                            isStepFinished[i] = true;

                                            if (Math.Max(curEigenValue[i].FirstPeekErr,
                                                curEigenValue[i].SndPeekErr) < SHARP_ERROR_LIMIT)
                                            {
                                                qecParamValue[eigenValueMap[i]].CompValue 
                                                    += SPD_FEED_VALUE_STEP2;
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_UP;
                                            }
                                            else
                                            {
                                                qecParamValue[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP2;
                                                if (qecParamValue[eigenValueMap[i]].CompValue < 0)
                                                {
                                                    qecParamValue[eigenValueMap[i]].CompValue =
                                                        curQECParamGroup[eigenValueMap[i]].CompValue 
                                                        = curQECParamGroup[eigenValueMap[i]].CompValue + SPD_FEED_VALUE_STEP2;
                                                    minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_UP;
                                                }
                                                else
                                                {
                                                    curQECParamGroup[eigenValueMap[i]].CompValue =
                                                        qecParamValue[eigenValueMap[i]].CompValue;
                                                    minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDCOMPVALUE_DOWN;
                                                }
                                            }
                                        }
                                    }
                                    }
                                    break;
                            #endregion
                             
                        }
                        if (curStepTimes == STEP_MAX_TIME)
                        {
                            finished[i] = true;
                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 调整补偿值
        /// </summary>
        /// <param name="eigenValueGroup"></param>
        /// <param name="qecParamValue"></param>
        /// <returns></returns>
        private bool AdjustCompValueFirst(QECEigenValueGroup[] eigenValueGroup, ref QECParamGroup[] qecParamValue)
        {            
            // First compensation-value search in steps of SPD_FEED_VALUE_STEP, entered upward or
            // downward from the first rise-time search. Upward trials continue while both peaks
            // stay below 1e-4; downward ones while a peak stays above 1e-4 and the value stays
            // non-negative. When it stops, the second rise-time search starts two up if RiseTime
            // is 2 or less or the first peak dominates above 1e-4, else two down.
            if (eigenValueGroup == null || qecParamValue == null)
            {
                return false;
            }

            for (int i = 0; i < QUARDRANTS; i++)
            {
                qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];

                if (!finished[i])
                {
                    double deltaErr = eigenValueGroup[i].MaxErr - eigenValueGroup[i].MinErr;
                    double sndPeekErr = Math.Max(eigenValueGroup[i].FirstPeekErr, eigenValueGroup[i].SndPeekErr);
                    if (isNowMapped[i])
                    {
                        isNowMapped[i] = false;
                        if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT * 1.5)
                        {
                            curQECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[axisDirMap[i]]];
                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                            curEigenValue[i] = eigenValueGroup[i];
                            finished[i] = true;
                        }
                        else
                        {
                            qecParamValue[eigenValueMap[i]] = tempCurQECParamGroup[eigenValueMap[i]];
                            curEigenValue[i] = tempEigenValue[i];
                        }
                    }
                    //此处表示还在调整中
                    else if (!isStepFinished[i])
                    {
                        ADJ_SPDFEED_STEP curMinorStep = minorStep[i];
                        switch (curMinorStep)
                        {
                            #region Case Adjust Increase CompValue 调整增大方向补偿值操作
                            case ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE_UP:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        // Within limits: adopt the tested value, accepted plus
                                        // SPD_FEED_VALUE_STEP.
                                        finished[i] = true;
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP;
                                        qecParamValue[eigenValueMap[i]].CompValue = curQECParamGroup[eigenValueMap[i]].CompValue;
                                    }
                                    else
                                    {
                                        // Peaks still small: adopt the tested value, raise the
                                        // time constant if the lowest point is the second valley,
                                        // and test one more step. With accepted 0.6, 0.8 is
                                        // adopted and 1.0 tried.
                                        if (sndPeekErr < 1e-4)
                                        {
                                            curEigenValue[i] = eigenValueGroup[i];
                                            curQECParamGroup[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP;
                                            if (eigenValueGroup[i].SndValleyErr == eigenValueGroup[i].MinErr)
                                            {
                                                curQECParamGroup[eigenValueMap[i]].AttenuationTConst += 1;
                                            }
                                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                            qecParamValue[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP;
                                        }
                                        //adjust rise time
                                        else
                                        {
                                            // Peaks too large: the tested value is still adopted,
                                            // and the search moves on to rise time.
                                            curEigenValue[i] = eigenValueGroup[i];
                                            curQECParamGroup[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP;
                                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                            // Goes upward when the rise time is short, or when the
                                            // first peak is above the second and above 1e-4. For
                                            // example, RiseTime 6 with FirstPeekErr 1.5e-4 and
                                            // SndPeekErr 1e-4 goes up to 8.
                                            if (qecParamValue[eigenValueMap[i]].RiseTime <= 2
                                                || ((curEigenValue[i].FirstPeekErr > curEigenValue[i].SndPeekErr && curEigenValue[i].FirstPeekErr>0.1e-3)))
                                            {
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDRISETIME_UP;
                                                qecParamValue[eigenValueMap[i]].RiseTime += 2;
                                            }
                                            else
                                            {
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDRISETIME_DOWN;
                                                qecParamValue[eigenValueMap[i]].RiseTime -= 2;
                                                // A downward trial below 0 keeps the accepted rise
                                                // time and closes the quadrant.
                                                if (qecParamValue[eigenValueMap[i]].RiseTime < 0)
                                                {
                                                    qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                                    finished[i] = true;
                                                }
                                            }
                                            isStepFinished[i] = true;
                                        }
                                    }
                                }
                                break;
                            #endregion

                            #region Case Adjust Decrease CompValue 调整减小方向补偿值操作
                            case ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE_DOWN:
                                {
                                    // On the downward side the accepted value lags the trial by
                                    // one step, so a pass adopts the trial by subtracting once
                                    // more, not below 0.
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] = eigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].CompValue-=SPD_FEED_VALUE_STEP;
                                        if (curQECParamGroup[eigenValueMap[i]].CompValue < 0)
                                        {
                                            curQECParamGroup[eigenValueMap[i]].CompValue = 0;
                                        }
                                        qecParamValue[eigenValueMap[i]].CompValue = curQECParamGroup[eigenValueMap[i]].CompValue;
                                    }
                                    else
                                    {
                                        // Not within limits: the tested value is adopted anyway.
                                        curQECParamGroup[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP;
                                        qecParamValue[eigenValueMap[i]].CompValue = curQECParamGroup[eigenValueMap[i]].CompValue;
                                        // Peaks still above 1e-4: test one step lower, or close
                                        // the quadrant if that would go negative.
                                        if (Math.Max(eigenValueGroup[i].FirstPeekErr,
                                            eigenValueGroup[i].SndPeekErr) > 1e-4)
                                        {
                                            qecParamValue[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP;
                                            if (qecParamValue[eigenValueMap[i]].CompValue < 0)
                                            {
                                                qecParamValue[eigenValueMap[i]].CompValue = curQECParamGroup[eigenValueMap[i]].CompValue;
                                                finished[i] = true;
                                            }
                                            else
                                            {
                                                curEigenValue[i] = eigenValueGroup[i];
                                                if (eigenValueGroup[i].SndValleyErr == eigenValueGroup[i].MinErr)
                                                {
                                                    curQECParamGroup[eigenValueMap[i]].AttenuationTConst += 1;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Peaks small enough: move on to the second rise-time
                                            // search, using the same direction rule as the upward
                                            // case.
                                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                            if (qecParamValue[eigenValueMap[i]].RiseTime <= 2
                                                || ((curEigenValue[i].FirstPeekErr > curEigenValue[i].SndPeekErr && curEigenValue[i].FirstPeekErr>0.1e-3)))
                                            {
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDRISETIME_UP;
                                                qecParamValue[eigenValueMap[i]].RiseTime += 2;
                                            }
                                            else
                                            {
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_SNDRISETIME_DOWN;
                                                qecParamValue[eigenValueMap[i]].RiseTime -= 2;
                                                if (curQECParamGroup[eigenValueMap[i]].RiseTime < 0)
                                                {
                                                    qecParamValue[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                                    finished[i] = true;
                                                }
                                            }
                                            isStepFinished[i] = true;
                                        }
                                    }
                                }
                                break;
                            #endregion
                        }
                        if (curStepTimes == STEP_MAX_TIME)
                        {
                            finished[i] = true;
                            qecParamValue[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 调整上升段的时间延时
        /// </summary>
        /// <param name="qECEigenValueGroup"></param>
        /// <param name="qECParamGroup"></param>
        /// <returns></returns>
        private bool AdjustRiseTimeFirst(QECEigenValueGroup[] qECEigenValueGroup, ref QECParamGroup[] qECParamGroup)
        {
            // First rise-time search in steps of RISE_TIME_STEPT1, entered two up or two down from
            // the rise-type step. Downward trials continue while FirstPeekErr stays below 1e-4 and
            // the range narrows; upward ones while FirstPeekErr stays above 5e-5 and the range
            // grows by less than SHARP_ERROR_LIMIT. It ends by starting the first compensation
            // search, downward if the accepted peaks exceed SHARP_ERROR_LIMIT, else upward.
            if (qECEigenValueGroup == null || qECParamGroup == null)
            {
                return false;
            }

            for (int i = 0; i < QUARDRANTS; i++)
            {
                qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];

                if (!finished[i])
                {
                    double deltaErr = qECEigenValueGroup[i].MaxErr - qECEigenValueGroup[i].MinErr;
                    double sndPeekErr = Math.Max(qECEigenValueGroup[i].FirstPeekErr, qECEigenValueGroup[i].SndPeekErr);
                    if (isNowMapped[i])
                    {
                        isNowMapped[i] = false;
                        if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT * 1.5)
                        {
                            curQECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[axisDirMap[i]]];
                            qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                            curEigenValue[i] = qECEigenValueGroup[i];
                            finished[i] = true;
                        }
                        else
                        {
                            qECParamGroup[eigenValueMap[i]] = tempCurQECParamGroup[eigenValueMap[i]];
                            curEigenValue[i] = tempEigenValue[i];
                        }
                    }
                    //此处表示还在调整中
                    else if (!isStepFinished[i])
                    {
                        double preDeltaErr = curEigenValue[i].MaxErr - curEigenValue[i].MinErr;
                        // This run's FirstPeekErr, used as the direction test.
                        double firstErr = qECEigenValueGroup[i].FirstPeekErr;
                        switch (minorStep[i])
                        {                        
                            #region AdjustRiseTimeFirst DOWN
                            case ADJ_SPDFEED_STEP.ADJ_FSTRISETIME_DOWN:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] = qECEigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime -= RISE_TIME_STEPT1;
                                        if (curQECParamGroup[eigenValueMap[i]].RiseTime < 0)
                                        {
                                            curQECParamGroup[eigenValueMap[i]].RiseTime = 0;
                                        }
                                        qECParamGroup[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                    }
                                    else if (firstErr < 1e-4 && (deltaErr+0<preDeltaErr))
                                    {
                                        // Improved: adopt the decrease and test two lower. With
                                        // accepted 6, a better 4 is adopted and 2 tried.
                                        curEigenValue[i] = qECEigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime -= RISE_TIME_STEPT1;
                                        qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                        qECParamGroup[eigenValueMap[i]].RiseTime -= RISE_TIME_STEPT1;
                                        // The next trial would be negative, so the search ends at
                                        // the accepted value and the compensation search starts. A
                                        // compensation decrease that would go negative becomes an
                                        // increase of one step from the accepted value.
                                        if (qECParamGroup[eigenValueMap[i]].RiseTime < 0)
                                        {
                                            qECParamGroup[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                            isStepFinished[i] = true;
                                            if (Math.Max(curEigenValue[i].FirstPeekErr,
                                                curEigenValue[i].SndPeekErr) < SHARP_ERROR_LIMIT)
                                            {
                                                qECParamGroup[eigenValueMap[i]].CompValue 
                                                    += SPD_FEED_VALUE_STEP;
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE_UP;
                                            }
                                            else
                                            {
                                                qECParamGroup[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP;
                                                if (qECParamGroup[eigenValueMap[i]].CompValue < 0)
                                                {
                                                    qECParamGroup[eigenValueMap[i]].CompValue =
                                                        curQECParamGroup[eigenValueMap[i]].CompValue + SPD_FEED_VALUE_STEP;
                                                    minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE_UP;
                                                }
                                                else
                                                {
                                                    minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE_DOWN;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise continue in ADJ_FSTRISETIME_TODOWN.
                                            minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTRISETIME_TODOWN;
                                        }
                                    }
                                    else
                                    {
                                        // The first decrease did not help, so try two above the
                                        // accepted value.
                                        qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]]; 
                                        qECParamGroup[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT1;
                                        minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTRISETIME_UP;
                                    }
                                }
                                break;
                            #endregion

                            #region AdjustRiseTimeFirst DownLevel2
                            case ADJ_SPDFEED_STEP.ADJ_FSTRISETIME_TODOWN:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] = qECEigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime -= RISE_TIME_STEPT1;
                                        if (curQECParamGroup[eigenValueMap[i]].RiseTime < 0)
                                        {
                                            curQECParamGroup[eigenValueMap[i]].RiseTime = 0;
                                        }
                                        qECParamGroup[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                    }
                                    else if (firstErr < 1e-4 && (deltaErr+0<preDeltaErr))
                                    {
                                        curEigenValue[i] = qECEigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime -= RISE_TIME_STEPT1;
                                        qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                        qECParamGroup[eigenValueMap[i]].RiseTime -= RISE_TIME_STEPT1;
                                        if (qECParamGroup[eigenValueMap[i]].RiseTime < 0)
                                        {
                                            qECParamGroup[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                            isStepFinished[i] = true;
                                            if (Math.Max(curEigenValue[i].FirstPeekErr,
                                                curEigenValue[i].SndPeekErr) < SHARP_ERROR_LIMIT)
                                            {
                                                qECParamGroup[eigenValueMap[i]].CompValue 
                                                    += SPD_FEED_VALUE_STEP;
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE_UP;
                                            }
                                            else
                                            {
                                                qECParamGroup[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP;
                                                if (qECParamGroup[eigenValueMap[i]].CompValue < 0)
                                                {
                                                    qECParamGroup[eigenValueMap[i]].CompValue =
                                                        curQECParamGroup[eigenValueMap[i]].CompValue + SPD_FEED_VALUE_STEP;
                                                    minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE_UP;
                                                }
                                                else
                                                {
                                                    minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE_DOWN;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // After progress downward, a failure ends the search: the
                                        // trial goes back to accepted, and the compensation
                                        // direction is chosen from the accepted peaks.
                                        qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                        if (Math.Max(curEigenValue[i].FirstPeekErr,
                                               curEigenValue[i].SndPeekErr) > SHARP_ERROR_LIMIT)
                                        {
                                            qECParamGroup[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP;
                                            minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE_DOWN;
                                            if (qECParamGroup[eigenValueMap[i]].CompValue < 0)
                                            {
                                                qECParamGroup[eigenValueMap[i]].CompValue =
                                                   curQECParamGroup[eigenValueMap[i]].CompValue;
                                                finished[i] = true;
                                            }
                                        }
                                        else
                                        {
                                            qECParamGroup[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP;
                                            minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE_UP;
                                        }
                                        isStepFinished[i] = true;
                                    }
                                }
                                break;
                            #endregion
                            case ADJ_SPDFEED_STEP.ADJ_FSTRISETIME_UP:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] = qECEigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT1;
                                        qECParamGroup[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                    }
                                    else
                                    {
                                        // The first widening of the range stores the reference
                                        // range in lastMaxDelta.
                                        if (deltaErr > preDeltaErr && lastMaxDelta[i] == 100)
                                        {
                                            lastMaxDelta[i] = preDeltaErr;
                                        }
                                        bool isDoubleSpksPositive = firstErr > 5e-5;

                                        bool isDeltaErrDecrease = deltaErr < preDeltaErr + SHARP_ERROR_LIMIT;/*可调*/
                                        // Both tests pass: adopt the increase, test two more and
                                        // continue in ADJ_FSTRISETIME_TOUP.
                                        if (isDoubleSpksPositive && isDeltaErrDecrease)
                                        {
                                            curEigenValue[i] = qECEigenValueGroup[i];
                                            curQECParamGroup[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT1;
                                            qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                            qECParamGroup[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT1;
                                            minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTRISETIME_TOUP;
                                        }
                                        else
                                        {
                                            // Otherwise the increase is adopted only if the range
                                            // did not grow too much, and the search ends.
                                            if (isDeltaErrDecrease)
                                            {
                                                curEigenValue[i] = qECEigenValueGroup[i];
                                                curQECParamGroup[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT1;
                                            }
                                            qECParamGroup[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                        
                                            if (Math.Max(curEigenValue[i].FirstPeekErr,
                                                curEigenValue[i].SndPeekErr) > SHARP_ERROR_LIMIT)
                                            {
                                                qECParamGroup[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP;
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE_DOWN;
                                                if (qECParamGroup[eigenValueMap[i]].CompValue < 0)
                                                {
                                                    qECParamGroup[eigenValueMap[i]].CompValue =
                                                        curQECParamGroup[eigenValueMap[i]].CompValue;
                                                    finished[i] = true;
                                                }
                                            }
                                            else
                                            {
                                                qECParamGroup[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP;

                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE_UP;
                                            }
                                            isStepFinished[i] = true;
                                        }
                                    }
                                }
                                break;
                            case ADJ_SPDFEED_STEP.ADJ_FSTRISETIME_TOUP:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] = qECEigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT1;
                                        qECParamGroup[eigenValueMap[i]].RiseTime = curQECParamGroup[eigenValueMap[i]].RiseTime;
                                    }
                                    else
                                    {
                                        if (deltaErr > preDeltaErr && lastMaxDelta[i] == 100)
                                        {
                                            lastMaxDelta[i] = preDeltaErr;
                                        }
                                        bool isDoubleSpksPositive = firstErr > 5e-5;

                                        // Later upward trials must also stay below lastMaxDelta
                                        // plus 5e-4.
                                        bool isDeltaErrDecrease = deltaErr < preDeltaErr + SHARP_ERROR_LIMIT/*可调*/ && deltaErr < lastMaxDelta[i] + 5e-4;
                                        if (isDoubleSpksPositive && isDeltaErrDecrease)
                                        {
                                            curEigenValue[i] = qECEigenValueGroup[i];
                                            curQECParamGroup[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT1;
                                            qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                            qECParamGroup[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT1;
                                        }
                                        else
                                        {
                                            if (isDeltaErrDecrease)
                                            {
                                                curEigenValue[i] = qECEigenValueGroup[i];
                                                curQECParamGroup[eigenValueMap[i]].RiseTime += RISE_TIME_STEPT1;
                                            }
                                            qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                            if (Math.Max(curEigenValue[i].FirstPeekErr,
                                                curEigenValue[i].SndPeekErr) > SHARP_ERROR_LIMIT)
                                            {
                                                qECParamGroup[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP;
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE_DOWN;
                                                if (qECParamGroup[eigenValueMap[i]].CompValue < 0)
                                                {
                                                    qECParamGroup[eigenValueMap[i]].CompValue =
                                                        curQECParamGroup[eigenValueMap[i]].CompValue;
                                                    finished[i] = true;
                                                }
                                            }
                                            else
                                            {
                                                qECParamGroup[eigenValueMap[i]].CompValue += SPD_FEED_VALUE_STEP;

                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTCOMPVALUE_UP;
                                            }
                                            isStepFinished[i] = true;
                                        }
                                    }
                                }
                                break;
                        }
                        if (curStepTimes == STEP_MAX_TIME)
                        {
                            finished[i] = true;
                            qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// First tuning step after the estimate, and every run's measurement becomes the reference
        /// for all quadrants. An open quadrant whose minimum error is below -1e-4 with a negative
        /// first valley moves on with a RiseType 0 trial. Otherwise its compensation value drops by
        /// SPD_FEED_VALUE_STEP each run, accepted along with the trial. This repeats until that
        /// shape appears, the value would go negative (clamped to 0 and closed) or the run cap
        /// closes it.
        /// </summary>
        private bool AdjustPreCheck(QECEigenValueGroup[] qECEigenValueGroup, ref QECParamGroup[] qECParamGroup)
        {
            if (qECEigenValueGroup == null || qECParamGroup == null)
            {
                return false;
            }

            for (int i = 0; i < QUARDRANTS; i++)
            {
                qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];

                double curMinErr = qECEigenValueGroup[i].MinErr;
                double curDeltaErr = qECEigenValueGroup[i].MaxErr - qECEigenValueGroup[i].MinErr;
                curEigenValue[i] = qECEigenValueGroup[i];
                double sndPeekErr = Math.Max(qECEigenValueGroup[i].FirstPeekErr, qECEigenValueGroup[i].SndPeekErr);
                // Strict limits close the quadrant here, checked before the partner copy is
                // judged.
                if(!finished[i] && sndPeekErr <= SHARP_ERROR_LIMIT
                        && curDeltaErr <= DELTA_ERROR_LIMIT)
                {
                    finished[i] = true;
                }
                // In this step a copied partner set is kept only under the strict limits;
                // otherwise the saved reference and accepted set are restored.
                if(isNowMapped[i])
                {
                    isNowMapped[i] = false;
                    if (finished[i])
                    {
                        curQECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[axisDirMap[i]]];
                        qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                    }
                    else
                    {
                        curEigenValue[i] = tempEigenValue[i];
                        curQECParamGroup[eigenValueMap[i]] = tempCurQECParamGroup[eigenValueMap[i]];
                    }                    
                }
                else if (!finished[i] && !isStepFinished[i])
                {                    
                    if (curMinErr < -1e-4 && curEigenValue[i].FirstValleyErr<0)
                    { 
                        isStepFinished[i] = true;
                        minorStep[i] = ADJ_SPDFEED_STEP.ADJ_RISETYPE_0;
                        qECParamGroup[eigenValueMap[i]].RiseType = 0;
                    }
                    else
                    {
                        qECParamGroup[eigenValueMap[i]].CompValue -= SPD_FEED_VALUE_STEP;
                        curQECParamGroup[eigenValueMap[i]].CompValue = qECParamGroup[eigenValueMap[i]].CompValue;
                        if (qECParamGroup[eigenValueMap[i]].CompValue < 0)
                        {
                            qECParamGroup[eigenValueMap[i]].CompValue = 0;
                            curQECParamGroup[eigenValueMap[i]].CompValue = qECParamGroup[eigenValueMap[i]].CompValue;
                            finished[i] = true;
                        }
                    }
                    // The run cap closes the quadrant.
                    if (curStepTimes == STEP_MAX_TIME)
                    {
                        finished[i] = true;
                    }                
                }                
            }
            return true;
        }

        /// <summary>
        /// Chooses the rise type before the rise-time search. A quadrant enters with a trial of
        /// type 0; if that improves enough, type 0 is adopted and type 2 tried. The search then
        /// ends, keeping the last adopted type, and starts the first rise-time search two up when
        /// RiseTime is 2 or less, else two down.
        /// </summary>
        private bool AdjustRiseType(QECEigenValueGroup[] qECEigenValueGroup, ref QECParamGroup[] qECParamGroup)
        {
            if (qECEigenValueGroup == null || qECParamGroup == null)
            {
                return false;
            }

            for (int i = 0; i < QUARDRANTS; i++)
            {
                qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];

                if (!finished[i])
                {
                    double deltaErr = qECEigenValueGroup[i].MaxErr - qECEigenValueGroup[i].MinErr;
                    double sndPeekErr = Math.Max(qECEigenValueGroup[i].FirstPeekErr, qECEigenValueGroup[i].SndPeekErr);
                    if (isNowMapped[i])
                    {
                        isNowMapped[i] = false;
                        if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT*1.5)
                        {
                            curQECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[axisDirMap[i]]];
                            qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                            curEigenValue[i] =qECEigenValueGroup[i] ;
                            finished[i] = true;
                        }
                        else
                        {
                            qECParamGroup[eigenValueMap[i]] = tempCurQECParamGroup[eigenValueMap[i]];
                            curEigenValue[i] = tempEigenValue[i];
                        }
                    }
                    else if (!isStepFinished[i])
                    {
                        double preDeltaErr=curEigenValue[i].MaxErr-curEigenValue[i].MinErr;
                        double curDeltaErr=qECEigenValueGroup[i].MaxErr-qECEigenValueGroup[i].MinErr;
                        double firstErr = qECEigenValueGroup[i].FirstPeekErr;
                        switch (minorStep[i])
                        {                        
                            #region RiseType 0
                            case ADJ_SPDFEED_STEP.ADJ_RISETYPE_0:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true; 
                                        curEigenValue[i] =qECEigenValueGroup[i];                                       
                                        curQECParamGroup[eigenValueMap[i]].RiseType = 0;
                                        qECParamGroup[eigenValueMap[i]].RiseType = curQECParamGroup[eigenValueMap[i]].RiseType;
                                    }                                    
                                    else
                                    {
                                        // Improvement test: FirstPeekErr at most 5e-5, MaxErr not
                                        // above the reference, the range shrinking by more than
                                        // MaxErr changed and by more than SHARP_ERROR_LIMIT. For
                                        // example, against a reference range of 1.5e-3 and MaxErr
                                        // 6e-4, a trial with range 1.2e-3, MaxErr 5e-4 and first
                                        // peak 3e-5 passes.
                                        double maxErrRatio = qECEigenValueGroup[i].MaxErr - curEigenValue[i].MaxErr;
                                        double deltaErrRatio = preDeltaErr - curDeltaErr;
                                        if (firstErr <= 5e-5 && qECEigenValueGroup[i].MaxErr <= curEigenValue[i].MaxErr
                                            && deltaErrRatio > maxErrRatio
                                            &&(curDeltaErr + SHARP_ERROR_LIMIT < preDeltaErr))
                                        {
                                            curEigenValue[i] = qECEigenValueGroup[i];
                                            curQECParamGroup[eigenValueMap[i]].RiseType = 0;
                                            qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                            qECParamGroup[eigenValueMap[i]].RiseType = 2;
                                            minorStep[i] = ADJ_SPDFEED_STEP.ADJ_RISETYPE_2;
                                        }
                                        else 
                                        {
                                            qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]]; 
                                            if (qECParamGroup[eigenValueMap[i]].RiseTime <= 2)
                                            {
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTRISETIME_UP;
                                                qECParamGroup[eigenValueMap[i]].RiseTime += 2;
                                            }
                                            else
                                            {
                                                minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTRISETIME_DOWN;
                                                qECParamGroup[eigenValueMap[i]].RiseTime -= 2;
                                            }
                                            isStepFinished[i] = true;
                                        }
                                    }
                                }
                                break;
                            #endregion

                            #region RiseType 1
                            case ADJ_SPDFEED_STEP.ADJ_RISETYPE_1:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;  
                                        curEigenValue[i] =qECEigenValueGroup[i];                                      
                                        curQECParamGroup[eigenValueMap[i]].RiseType = 1;
                                        qECParamGroup[eigenValueMap[i]].RiseType = curQECParamGroup[eigenValueMap[i]].RiseType;
                                    }                                    
                                    else
                                    {    
                                        // Type 1 is not within limits: record the measurement and
                                        // try type 0.
                                        curEigenValue[i] =qECEigenValueGroup[i] ; 
                                        qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                        qECParamGroup[eigenValueMap[i]].RiseType = 0;
                                        minorStep[i] = ADJ_SPDFEED_STEP.ADJ_RISETYPE_0;
                                    }
                                }
                                break;
                            #endregion

                            #region RiseType 2
                            case ADJ_SPDFEED_STEP.ADJ_RISETYPE_2:
                                {
                                    if (sndPeekErr <= SHARP_ERROR_LIMIT && deltaErr <= DELTA_ERROR_LIMIT)
                                    {
                                        finished[i] = true;
                                        curEigenValue[i] = qECEigenValueGroup[i];
                                        curQECParamGroup[eigenValueMap[i]].RiseType = 2;
                                        qECParamGroup[eigenValueMap[i]].RiseType = curQECParamGroup[eigenValueMap[i]].RiseType;
                                    }                                    
                                    else
                                    {
                                        double maxErrRatio = qECEigenValueGroup[i].MaxErr - curEigenValue[i].MaxErr;
                                        double deltaErrRatio = preDeltaErr - curDeltaErr;
                                        // Same improvement test; type 2 is adopted only if it
                                        // passes, and the search moves on either way.
                                        if (firstErr <= 5e-5 && qECEigenValueGroup[i].MaxErr <= curEigenValue[i].MaxErr
                                            && deltaErrRatio > maxErrRatio 
                                            && (curDeltaErr + SHARP_ERROR_LIMIT < preDeltaErr))
                                        {
                                            curEigenValue[i] = qECEigenValueGroup[i];
                                            curQECParamGroup[eigenValueMap[i]].RiseType = 2;
                                        }
                                        qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                                        if (qECParamGroup[eigenValueMap[i]].RiseTime <= 2)
                                        {
                                            minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTRISETIME_UP;
                                            qECParamGroup[eigenValueMap[i]].RiseTime += 2;
                                        }
                                        else
                                        {
                                            minorStep[i] = ADJ_SPDFEED_STEP.ADJ_FSTRISETIME_DOWN;
                                            qECParamGroup[eigenValueMap[i]].RiseTime -= 2;
                                        }
                                        isStepFinished[i] = true;                                       
                                    }
                                }
                                break;
                            #endregion
                        }
                        if (curStepTimes == STEP_MAX_TIME)
                        {
                            finished[i] = true;
                            qECParamGroup[eigenValueMap[i]] = curQECParamGroup[eigenValueMap[i]];
                        }
                    }                    
                }
            }
            return true;
        }
        
        /// <summary>
        /// 获取初始的速度前馈参数
        /// </summary>
        private bool GetSpdFeedinitParam(ref int[] areaPoints,ref QECParamGroup[] qECParamGroups)
        {
            // Estimates starting parameters from the speed error, reference minus feedback, around
            // two reversals of each axis on a cycle's first run. The scan skips revIndex samples,
            // waits until both reference speeds are near zero, then both below minus
            // saveCspdValue, then horizontal above it with vertical still below. Each area found
            // yields a begin and end index, peak error and reversal delay, from which Delay,
            // RiseTime, CompValue and AttenuationTConst are computed for unfinished slots and
            // clamped.
            QEC_AREA[] leftAreaIndex = new QEC_AREA[3];//横轴误差区域
            QEC_AREA[] rightAreaIndex = new QEC_AREA[3];//纵轴误差区域
            for (int areaNo = 0; areaNo < leftAreaIndex.Length; ++areaNo)
            {
                leftAreaIndex[areaNo].BeginIndex = -1;
                rightAreaIndex[areaNo].BeginIndex = -1;
            }
            double lastLeftErr = 0.0;//横轴上一个误差
            double lastRightErr = 0.0;//纵轴上一个误差
            int leftAreaCnt = 0;
            int rightAreaCnt = 0;
            int mopLeftCnt = 0; //误差计数器
            int mopRightCnt = 0; //误差计数器
            bool isFindLeftArea = false;
            bool isFindRightArea = false;
            bool isFindStillArea = false;
            bool isFindBothDownArea = false;
            bool isFindRightDownArea = false;
            double leftMaxErr = -9999;
            double rightMaxErr = -9999;
            int leftMaxErrIndex = -1;
            int rightMaxErrIndex = -1;
            int curLeftMotion = -1;//横轴当前运动方向
            int curRightMotion = 1;//纵轴当前运动方向
            // Which areaPoints entry sets each area's length: horizontal areas use entries 1 and
            // 3, vertical ones 0 and 2. Only the first two entries of each map are read, because
            // the search stops after two areas per axis.
            int[] leftAreaPointMap = new int[] { 1, 3, -1 };
            int[] rightAreaPointMap = new int[] { 0, 2, 0 };
            // Samples skipped at the start, and the look-ahead for confirming a feedback reversal;
            // with controlCycle 1 this is 10 samples.
            int revIndex = (int)(REV_JUDGE_TIME / controlCycle);//反向判据时间对应的索引
            // Number of time steps; each holds one horizontal and one vertical sample.
            int idxRatio = cspdData.Count / DIMENSIONS;
            // Speed threshold for the motion phases: curStudySpeed divided by 60, then halved. A
            // study speed of 1200 gives 10.
            double saveCspdValue = curStudySpeed / 60 / 2;
            for (int i = 0; i < idxRatio; i++)
            {
                // Only samples after revIndex are used, which also keeps i - 1 a valid index
                // below.
                if (i > revIndex)
                {
                    int index = i * DIMENSIONS;
                    //先等待两轴速度都接近0
                    if (!isFindStillArea)
                    {
                        // Both axes almost at rest: speed magnitude under 0.5 divided by 60.
                        if ((Math.Abs(cspdData[index]) < 0.5 / 60) &&
                            (Math.Abs(cspdData[index + 1]) < 0.5 / 60))
                        {
                            isFindStillArea = true;
                        }
                        else
                        {
                            continue;
                        }
                    }

                    if (!isFindBothDownArea)
                    {
                        // Next, both axes moving below minus the threshold.
                        if ((cspdData[index] < -saveCspdValue) &&
                            (cspdData[index + 1] < -saveCspdValue))
                        {
                            isFindBothDownArea = true;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    if (!isFindRightDownArea)
                    {
                        // Then the horizontal axis above the threshold while the vertical one is
                        // still below its negative; the area search starts only after this phase.
                        if ((cspdData[index] > saveCspdValue) &&
                         (cspdData[index + 1] < -saveCspdValue))
                        {
                            isFindRightDownArea = true;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    // Speed error per axis: reference minus feedback.
                    double curLeftErr = cspdData[index] - fspdData[index];
                    double curRightErr = cspdData[index + 1] - fspdData[index + 1];
                    if (!isFindLeftArea)//寻找横轴误差区域
                    {
                        // Inside an area: track the error of largest magnitude until EndIndex,
                        // then store it and count the area. Two areas end the horizontal search.
                        if (mopLeftCnt > 0)
                        {
                            if (Math.Abs(leftMaxErr) < Math.Abs(curLeftErr))
                            {
                                leftMaxErr = curLeftErr;
                                leftMaxErrIndex = i;
                            }
                            if (i == leftAreaIndex[leftAreaCnt].EndIndex)
                            {
                                leftAreaIndex[leftAreaCnt].Max = leftMaxErr;
                                leftAreaIndex[leftAreaCnt].MaxIndex = leftMaxErrIndex;

                                mopLeftCnt = 0;
                                leftAreaCnt++;
                                if (leftAreaCnt == 2)
                                {
                                    isFindLeftArea = true;
                                }
                            }
                        }
                        else if (cspdData[(i - 1) * DIMENSIONS] * curLeftMotion <= 0
                            && cspdData[i * DIMENSIONS] * curLeftMotion > 0)
                        //如果当前速度大于0，前一个值小于0，那么误差应该是当前值，如果是反向的话，比如前一个大于0，当前小于0，那么误差数据应该是前一个值
                        {
                            // A reversal of the horizontal reference speed into the expected
                            // direction. curLeftMotion starts at -1, so the first area begins
                            // where the speed goes from zero or positive to negative, and the
                            // expected sign flips after each area.
                            int tempMopCnt = i;
                            int fSpeedStartIndex = tempMopCnt;
                            bool isFind = false;
                            // Feedback reversal: the first sample from i on that has the new sign
                            // and no opposite-sign sample in the next revIndex samples. Of that
                            // sample and the one before it, the one with the smaller feedback
                            // magnitude marks the start.
                            for (int j = i; j < idxRatio; j++)
                            {
                                if (fspdData[j * DIMENSIONS] * curLeftMotion >= 0)
                                {
                                    int maxIndex = (j + revIndex);
                                    maxIndex = Math.Min(maxIndex, idxRatio - 1);
                                    //判断后面的值是否有反向的值，如果有，那么认为数据的转向还未真正结束
                                    for (int k = j + 1; k <= maxIndex; k++)
                                    {
                                        if (fspdData[k * DIMENSIONS] * curLeftMotion < 0)
                                        {
                                            isFind = true;
                                            break;
                                        }
                                    }
                                    if (isFind)
                                    {
                                        isFind = false;
                                        continue;
                                    }
                                    if (Math.Abs(fspdData[j * DIMENSIONS]) < Math.Abs(fspdData[(j - 1) * DIMENSIONS]))
                                    {
                                        fSpeedStartIndex = j;
                                        break;
                                    }
                                    else
                                    {
                                        fSpeedStartIndex = j - 1;
                                        break;
                                    }
                                }
                            }
                            // Reversal delay in samples between the reference and feedback
                            // reversals, never negative.
                            leftAreaIndex[leftAreaCnt].RevDelay = fSpeedStartIndex - tempMopCnt;
                            if (leftAreaIndex[leftAreaCnt].RevDelay < 0)
                            {
                                leftAreaIndex[leftAreaCnt].RevDelay = 0;
                            }
                            mopLeftCnt = 1;
                            curLeftMotion *= -1;
                            // The area begins at whichever sample around the crossing has the
                            // smaller reference magnitude, with that sample's error.
                            if (Math.Abs(cspdData[i * DIMENSIONS]) < Math.Abs(cspdData[(i - 1) * DIMENSIONS]))
                            {
                                leftAreaIndex[leftAreaCnt].BeginIndex = i;
                                leftAreaIndex[leftAreaCnt].Begin = curLeftErr;
                                lastLeftErr = curLeftErr;
                            }
                            else
                            {
                                leftAreaIndex[leftAreaCnt].BeginIndex = i - 1;
                                leftAreaIndex[leftAreaCnt].Begin = lastLeftErr;
                            }
                            // The area ends at the begin index plus the native area length for
                            // this area.
                            leftAreaIndex[leftAreaCnt].EndIndex = leftAreaIndex[leftAreaCnt].BeginIndex + areaPoints[leftAreaPointMap[leftAreaCnt]];                            
                            // Peak tracking starts from the begin error.
                            leftMaxErr = leftAreaIndex[leftAreaCnt].Begin;
                            leftMaxErrIndex = leftAreaIndex[leftAreaCnt].BeginIndex;
                        }
                        lastLeftErr = curLeftErr;
                    }
                    // The vertical search mirrors the horizontal one but expects an upward
                    // reversal first.
                    if (!isFindRightArea)//寻找纵轴误差区域
                    {
                        if (mopRightCnt > 0)
                        {
                            if (Math.Abs(rightMaxErr) < Math.Abs(curRightErr))
                            {
                                rightMaxErr = curRightErr;
                                rightMaxErrIndex = i;
                            }
                            if (i == rightAreaIndex[rightAreaCnt].EndIndex)
                            {
                                rightAreaIndex[rightAreaCnt].Max = rightMaxErr;
                                rightAreaIndex[rightAreaCnt].MaxIndex = rightMaxErrIndex;

                                mopRightCnt = 0;
                                rightAreaCnt++;
                                if (rightAreaCnt == 2)
                                {
                                    isFindRightArea = true;
                                }
                            }
                        }
                        else if (cspdData[(i - 1) * DIMENSIONS + 1] * curRightMotion <= 0
                            && cspdData[i * DIMENSIONS + 1] * curRightMotion > 0)
                        //如果当前速度大于0，前一个值小于0，那么误差应该是当前值，如果是反向的话，比如前一个大于0，当前小于0，那么误差数据应该是前一个值
                        {
                            int tempMopCnt = i;
                            int fSpeedStartIndex = tempMopCnt;
                            bool isFind = false;
                            for (int j = i; j < idxRatio; j++)
                            {
                                if (fspdData[j * DIMENSIONS + 1] * curRightMotion >= 0)
                                {
                                    int maxIndex = (j + revIndex);
                                    maxIndex = Math.Min(maxIndex, idxRatio - 1);
                                    //判断后面的值是否有反向的值，如果有，那么认为数据的转向还未真正结束
                                    for (int k = j + 1; k <= maxIndex; k++)
                                    {
                                        if (fspdData[k * DIMENSIONS + 1] * curRightMotion < 0)
                                        {
                                            isFind = true;
                                            break;
                                        }
                                    }
                                    if (isFind)
                                    {
                                        isFind = false;
                                        continue;
                                    }
                                    if (Math.Abs(fspdData[j * DIMENSIONS + 1])
                                        < Math.Abs(fspdData[(j - 1) * DIMENSIONS + 1]))
                                    {
                                        fSpeedStartIndex = j;
                                        break;
                                    }
                                    else
                                    {
                                        fSpeedStartIndex = j - 1;
                                        break;
                                    }
                                }
                            }
                            rightAreaIndex[rightAreaCnt].RevDelay = fSpeedStartIndex - tempMopCnt;
                            if (rightAreaIndex[rightAreaCnt].RevDelay < 0)
                            {
                                rightAreaIndex[rightAreaCnt].RevDelay = 0;
                            }
                            mopRightCnt = 1;
                            curRightMotion *= -1;
                            if (Math.Abs(cspdData[i * DIMENSIONS + 1]) < Math.Abs(cspdData[(i - 1) * DIMENSIONS + 1]))
                            {
                                rightAreaIndex[rightAreaCnt].BeginIndex = i;
                                rightAreaIndex[rightAreaCnt].Begin = curRightErr;
                                lastRightErr = curRightErr;

                            }
                            else
                            {
                                rightAreaIndex[rightAreaCnt].BeginIndex = i - 1;
                                rightAreaIndex[rightAreaCnt].Begin = lastRightErr;
                            }
                            rightAreaIndex[rightAreaCnt].EndIndex = rightAreaIndex[rightAreaCnt].BeginIndex + areaPoints[rightAreaPointMap[rightAreaCnt]];
                            rightMaxErr = rightAreaIndex[rightAreaCnt].Begin;
                            rightMaxErrIndex = rightAreaIndex[rightAreaCnt].BeginIndex;
                        }
                        lastRightErr = curRightErr;
                    }

                }
            }
            //判断前馈判断数据是否完整
            if (leftAreaIndex[0].BeginIndex == -1 || leftAreaIndex[1].BeginIndex == -1
                || rightAreaIndex[1].BeginIndex == -1
                || rightAreaIndex[0].BeginIndex == -1)
            {
                // Any area not found means this run cannot seed parameters; AdjustSpdFeedParam
                // then ends the study.
                return false;
            }
            // coeff2 is ln 892, about 6.7935. The time from the peak to the area end, minus
            // KeepTime and one cycle, is divided by it.
            double coeff2 = -Math.Log(1 / 892.0);
            // Slots 0 and 1 come from the horizontal areas in order, slot 2 from the second
            // vertical area and slot 3 from the first; finished slots keep their values. For
            // RevDelay 2, BeginIndex 100, MaxIndex 108, EndIndex 140, KeepTime 3 and controlCycle
            // 1: Delay 2, RiseTime 7, AttenuationTConst about 4.122; a peak error of 0.35 over a
            // begin error of 0.05 gives CompValue 0.3.
            if (!finished[qecParamMap[0]])
            {
                qECParamGroups[0].Delay = (int)(leftAreaIndex[0].RevDelay * controlCycle);
                qECParamGroups[0].RiseTime = (int)((leftAreaIndex[0].MaxIndex - leftAreaIndex[0].BeginIndex) * controlCycle) - (int)(qECParamGroups[0].Delay) + 1;
                qECParamGroups[0].CompValue = Math.Abs(leftAreaIndex[0].Max - leftAreaIndex[0].Begin);
                qECParamGroups[0].AttenuationTConst = 
                    ((leftAreaIndex[0].EndIndex - leftAreaIndex[0].MaxIndex) * controlCycle -
                    qECParamGroups[0].KeepTime - controlCycle) / coeff2;
            }
            if (!finished[qecParamMap[1]])
            {
                qECParamGroups[1].Delay = (int)(leftAreaIndex[1].RevDelay * controlCycle);
                qECParamGroups[1].RiseTime = (int)((leftAreaIndex[1].MaxIndex - leftAreaIndex[1].BeginIndex) * controlCycle) - (int)(qECParamGroups[1].Delay) + 1;
                qECParamGroups[1].CompValue = Math.Abs(leftAreaIndex[1].Max - leftAreaIndex[1].Begin);
                qECParamGroups[1].AttenuationTConst =
                    ((leftAreaIndex[1].EndIndex - leftAreaIndex[1].MaxIndex) * controlCycle -
                    qECParamGroups[1].KeepTime - controlCycle) / coeff2;               
            }

            if (!finished[qecParamMap[2]])
            {
                qECParamGroups[2].Delay = (int)(rightAreaIndex[1].RevDelay * controlCycle);
                qECParamGroups[2].RiseTime = (int)((rightAreaIndex[1].MaxIndex - rightAreaIndex[1].BeginIndex) * controlCycle) - (int)(qECParamGroups[2].Delay) + 1;
                qECParamGroups[2].CompValue = Math.Abs(rightAreaIndex[1].Max - rightAreaIndex[1].Begin);
                qECParamGroups[2].AttenuationTConst =
                    ((rightAreaIndex[1].EndIndex - rightAreaIndex[1].MaxIndex) * controlCycle -
                    qECParamGroups[2].KeepTime - controlCycle) / coeff2;
            }
            if (!finished[qecParamMap[3]])
            {
                qECParamGroups[3].Delay = (int)(rightAreaIndex[0].RevDelay * controlCycle);
                qECParamGroups[3].RiseTime = (int)((rightAreaIndex[0].MaxIndex - rightAreaIndex[0].BeginIndex) * controlCycle) - (int)(qECParamGroups[3].Delay) + 1;
                qECParamGroups[3].CompValue = Math.Abs(rightAreaIndex[0].Max - rightAreaIndex[0].Begin);
                qECParamGroups[3].AttenuationTConst =
                    ((rightAreaIndex[0].EndIndex - rightAreaIndex[0].MaxIndex) * controlCycle -
                    qECParamGroups[3].KeepTime - controlCycle) / coeff2;
            }
            // Clamps for open slots. RiseTime of 50 or more becomes 25 and negatives become 0.
            // CompValue of 5 or more becomes 2.5, below 0.01 becomes 0.01, then it is rounded to 3
            // decimals. AttenuationTConst of 20 or more becomes REV_JUDGE_TIME, below
            // SPD_FEED_VALUE_STEP2 becomes that, then it is rounded. Delay above 20 becomes 10 and
            // negatives become 0.
            for (int i = 0; i < 4; ++i)
            {
                if (!finished[qecParamMap[i]])
                {
                    //对于rise这部分时间，理想的时间为第一个波峰，如果取到第二个波峰，可能会导致异常
                    if (qECParamGroups[i].RiseTime >= 50)
                    {
                        qECParamGroups[i].RiseTime = 25;
                    }
                    else if (qECParamGroups[i].RiseTime < 0)
                    {
                        qECParamGroups[i].RiseTime = 0;
                    }

                    if (qECParamGroups[i].CompValue >= 5)
                    {
                        qECParamGroups[i].CompValue = 2.5;
                    }
                    else if (qECParamGroups[i].CompValue < 0.01)
                    {
                        qECParamGroups[i].CompValue = 0.01;
                    }
                    qECParamGroups[i].CompValue = Math.Round(qECParamGroups[i].CompValue, 3);

                    if (qECParamGroups[i].AttenuationTConst >= 20)
                    {
                        qECParamGroups[i].AttenuationTConst = REV_JUDGE_TIME;
                    }
                    else if (qECParamGroups[i].AttenuationTConst < SPD_FEED_VALUE_STEP2)
                    {
                        qECParamGroups[i].AttenuationTConst = SPD_FEED_VALUE_STEP2;
                    }
                    qECParamGroups[i].AttenuationTConst = Math.Round(qECParamGroups[i].AttenuationTConst, 3);
                    if (qECParamGroups[i].Delay > 20)
                    {
                        qECParamGroups[i].Delay = 10;
                    }
                    else if (qECParamGroups[i].Delay < 0)
                    {
                        qECParamGroups[i].Delay = 0;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 复位QEC调整参数
        /// </summary>
        private void ResetSpdFeedAdjFlag()
        {
            // Called at the start of every main step. Clears the step flags, sets lastMaxDelta to
            // the 100 marker and zeroes the run count, so the next run counts as run 1 of the
            // step.
            for (int i = 0; i < QUARDRANTS; ++i)
            {
                isStepFinished[i] = false;
                lastMaxDelta[i] = 100;
            }
            curStepTimes = 0;
        }

        /// <summary>
        /// 一次逐项误差学习结束
        /// </summary>
        /// <returns></returns>
        private bool IsStepFinished()
        {
            // True when every quadrant is either done with this step or finished.
            for (int i = 0; i < QUARDRANTS; i++)
            {
                if (!isStepFinished[i]  && !finished[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 结束QEC参数自动调整
        /// </summary>
        /// <returns></returns>
        private bool IsFinished()
        {
            // True only when all four quadrants are finished.
            for (int i = 0; i < QUARDRANTS; i++)
            {
                if (!finished[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 初始化速度前馈参数
        /// </summary>
        /// <param name="curQECParamGroup"></param>
        private void InitliazeSpdFeedParam(ref QECParamGroup[] curQECParamGroup)
        {
            // Default set written to all four slots; used as the fallback of GetParamGroup and as
            // the starting point before the estimate.
            for (int i = 0; i < QUARDRANTS; i++)
            {
                curQECParamGroup[i].Delay = 0;
                curQECParamGroup[i].RiseType = 1;
                curQECParamGroup[i].RiseTime = 6;
                curQECParamGroup[i].KeepTime = 3;
                curQECParamGroup[i].CompValue = 0;
                curQECParamGroup[i].AttenuationCoeff = 0.892;
                curQECParamGroup[i].AttenuationTConst = 8.666;
            }
        }

        /// <summary>
        /// 获取解析后的误差值
        /// </summary>
        /// <returns></returns>
        private bool GetCircleEigenValue(QECEigenValueGroup[] qecEigenValue)
        {
            // Copies positions and log rows into arrays and pins them, with the output array, for
            // the native call; they are unpinned in finally. The native code writes four
            // eigen-value groups into qecEigenValue in eigen-quadrant order. An exception is
            // logged and reported as false.
            if (feedPos.Count == 0)
            {
                return false;
            }
            int pointsCount = feedPos.Count;
            Pos2D[] feedPos2DArray = new Pos2D[pointsCount];
            for (int i = 0; i < pointsCount; ++i)
            {
                feedPos2DArray[i] = feedPos[i];
            }

            int logDataCounts = logData.Count;
            double[,] logData2DArray = new double[logDataCounts, LOGDATA_CHLS];
            for (int i = 0; i < logDataCounts; ++i)
            {
                for (int j = 0; j < LOGDATA_CHLS; ++j)
                {
                    logData2DArray[i, j] = logData[i][j];
                }
            }
            GCHandle posHandle = GCHandle.Alloc(feedPos2DArray, GCHandleType.Pinned);
            GCHandle logHandle = GCHandle.Alloc(logData2DArray, GCHandleType.Pinned);
            GCHandle eigenHandle = GCHandle.Alloc(qecEigenValue, GCHandleType.Pinned);
            IntPtr posArrayPtr = Marshal.UnsafeAddrOfPinnedArrayElement(feedPos2DArray, 0);
            Pos2DArray feedPosArray = new Pos2DArray() { Cnt = pointsCount, Pos2Dptr = posArrayPtr };
            IntPtr logArrayPtr = Marshal.UnsafeAddrOfPinnedArrayElement(logData2DArray, 0);
            LogDataArray logDataArray = new LogDataArray() { Cnt = logDataCounts, LogDataptr = logArrayPtr };
            IntPtr eigenValueArrayPtr = Marshal.UnsafeAddrOfPinnedArrayElement(qecEigenValue, 0);

            try
            {
                return qecNative.CalculateEigenValue(ref feedPosArray, ref logDataArray, eigenValueArrayPtr);
            }
            catch (Exception ex)
            {
                string str = string.Format("{0}_{1}_{2}_{3}",
                    feedPosArray.Cnt, feedPosArray.Pos2Dptr, logDataArray.Cnt, logDataArray.LogDataptr);
                Log.Warning("异常：" + ex.Message + ";;"
                    + ex.Source + ";;" + ex.StackTrace + ";;" + str);
                return false;
            }
            finally
            {
                eigenHandle.Free();
                logHandle.Free();
                posHandle.Free();
            }
        }

        /// <summary>
        /// 获取4个象限的误差区域
        /// </summary>
        /// <param name="areaPoints"></param>
        /// <returns></returns>
        private bool FindQuardrantsErrorArea(ref  int[] areaPoints)
        {
            // Asks the native library for each quadrant's area length in samples, written into
            // areaPoints. An empty position list or an exception returns false.
            if (feedPos.Count == 0)
            {
                return false;
            }

            int pointsCount = feedPos.Count;
            Pos2D[] feedPos2DArray = new Pos2D[pointsCount];
            for (int i = 0; i < pointsCount; ++i)
            {
                feedPos2DArray[i] = feedPos[i];
            }
            IntPtr posArrayPtr = Marshal.UnsafeAddrOfPinnedArrayElement(feedPos2DArray, 0);
            Pos2DArray feedPosArray = new Pos2DArray() { Cnt = pointsCount, Pos2Dptr = posArrayPtr };

            int logDataCounts = logData.Count;
            double[,] logData2DArray = new double[logDataCounts, LOGDATA_CHLS];
            for (int i = 0; i < logDataCounts; ++i)
            {
                for (int j = 0; j < LOGDATA_CHLS; ++j)
                {
                    logData2DArray[i, j] = logData[i][j];
                }
            }
            IntPtr logArrayPtr = Marshal.UnsafeAddrOfPinnedArrayElement(logData2DArray, 0);
            LogDataArray logDataArray = new LogDataArray() { Cnt = logDataCounts, LogDataptr = logArrayPtr };
            try
            {
                return qecNative.FindQuardrantsErrorArea(ref feedPosArray, ref logDataArray, areaPoints);
            }
            catch (Exception ex)
            {
                string str = string.Format("{0}_{1}_{2}_{3}",
                    feedPosArray.Cnt, feedPosArray.Pos2Dptr, logDataArray.Cnt, logDataArray.LogDataptr);
                Log.Warning("异常：" + ex.Message + ";;"
                    + ex.Source + ";;" + ex.StackTrace + ";;" + str);
                return false;
            }
        }

        /// <summary>
        /// 获取初始QEC参数
        /// </summary>
        /// <returns></returns>
        private void GetInitialQECParam(ref QECParamGroup[] qecParamGroup)
        {
            // Sets CompLength to 0.8 and DelayTime to 0 in every accepted slot, and hands the
            // caller the accepted array itself, not a copy.
            for (int i = 0; i < QUARDRANTS; ++i)
            {
                curQECParamGroup[i].CompLength = 0.8;
                curQECParamGroup[i].DelayTime = 0;
            }
            qecParamGroup=curQECParamGroup;
        }

        /// <summary>
        /// 选择延时时间
        /// </summary>
        /// <param name="eigenValue"></param>
        /// <param name="qecParamValue"></param>
        /// <param name="isOK"></param>
        /// <returns></returns>
        private bool SelectQECDelayTime(QECEigenValueGroup[] eigenValue, ref QECParamGroup qecParamValue, ref bool isOK)
        {
            // Delay search per slot. While FirstValleyErr stays above 2e-5, the slot's DelayTime
            // rises by DELAY_TIME_STEP and isOK turns false; once it is at or below, the slot is
            // marked done in adjustOK. A DelayTime beyond MAX_DELAY returns false.
            isOK = true;
            for (int i = 0; i < QUARDRANTS; ++i)
            {
                if (!adjustOK[i])
                {
                    if (curQECParamGroup[i].DelayTime > MAX_DELAY)
                    {
                        return false;
                    }
                    if (eigenValue[i].FirstValleyErr > 2e-5)
                    {
                        isOK = false;
                        curQECParamGroup[i].DelayTime += DELAY_TIME_STEP;
                    }
                    else
                    {
                        adjustOK[i] = true;
                    }
                }
            }
            // The eigen array passed in becomes the reference array itself.
            curEigenValue = eigenValue;//得到初始时候的avgerr,相对值
            return true;
        }

        /// <summary>
        /// 计算弧度允许的最大速度
        /// </summary>
        /// <param name="radius"></param>
        /// <returns></returns>
        private double CaluArcLimitSpeed(double radius)
        {
            // The limit grows with the square root of the radius: sqrt(refMaxSpeed squared / 5 *
            // radius). With refMaxSpeed 3000, radius 5 gives 3000 and radius 2 about 1897.4.
            double arcSpeed = Math.Sqrt((refMaxSpeed * refMaxSpeed) / 5.0 * radius);
            return arcSpeed;
        }

        /// <summary>
        /// 计算学习的总步数
        /// </summary>
        /// <returns></returns>
        private int CaluTotalStudyStep()
        {
            // Counts the radius and speed pairs the state machine will visit, using the same
            // rules. Speed runs from min(minSpeed, limit) up by 500 to min(maxSpeed, limit);
            // radius grows by 30 percent up to maxRadius. Each pair is budgeted ten steps.
            double bufRadius = minRadius;
            int bufCount = 0;
            while (bufRadius <= maxRadius)
            {
                double capSpeed = CaluArcLimitSpeed(bufRadius);

                double bufSpeed = Math.Min(minSpeed, capSpeed);
                double maxSepped = Math.Min(maxSpeed, capSpeed);
                while (bufSpeed <= maxSepped)
                {
                    ++bufCount;

                    // The exact comparison works because the last speed is assigned the cap
                    // itself.
                    if (bufSpeed == maxSepped)
                    {
                        break;
                    }
                    else if (bufSpeed < maxSepped)
                    {
                        bufSpeed += 500;
                        if (bufSpeed > maxSepped)
                        {
                            bufSpeed = maxSepped;
                        }
                    }
                }

                // Same for the radius: its last value is assigned maxRadius exactly, which ends
                // the loop.
                if (bufRadius == maxRadius)
                {
                    break;
                }
                else if(bufRadius < maxRadius)
                {
                    bufRadius *= 1.3;
                    if (bufRadius > maxRadius)
                    {
                        bufRadius = maxRadius;
                    }
                }
            }

            // Example with radius 2 to 3, speeds 1000 to 3000 and refMaxSpeed 3000: radius 2 gives
            // 1000, 1500 and 1897.4; radius 2.6 gives 1000, 1500, 2000 and 2163.3; radius 3 gives
            // 1000, 1500, 2000 and 2323.8. That is 11 pairs, or 110 steps.
            return bufCount * 10;
        }

        /// <summary>
        /// 获取学习进度
        /// </summary>
        /// <returns></returns>
        public double GetStudyRatio()
        {
            // Progress ratio starting from 0; before any budget exists it reports 0. For example,
            // 30 finished of 110 gives about 0.27.
            if (totalSteps == 0)
            {
                return 0.0;
            }
            return finishedSteps * 1.0 / totalSteps;
        }

        /// <summary>
        /// Callback for the monitor: maps each axis's Index to its current work coordinate by
        /// position in the axis array. Dictionary.Add throws if two axes share an Index.
        /// </summary>
        private Dictionary<int, double> GetWorkCoor()
        {
            ArrayData<Double> curWorkCoor = (motion.OwnerChannel["WorkCoor"] as WorkCoor).Current.WorkCoor;
            Axis[] allAxes = motion.OwnerChannel.Axes;

            Dictionary<int, double> workCoorDict = new Dictionary<int, double>();
            for (int i = 0; i < allAxes.Length; ++i)
            {
                workCoorDict.Add(allAxes[i].Index, curWorkCoor[i]);
            }
            return workCoorDict;
        }

        #region IDisposable Members
        #region private Variables

        private bool disposedValue = false;        
        /// <summary>
        /// Used by the state machine, not by disposal: set once the channel is seen Running after a
        /// run starts.
        /// </summary>
        private bool isRunning=false;

        #endregion

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Runs once. On an explicit Dispose both native wrappers are disposed; the finalizer
            // path only marks the object as disposed.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    if (qecNative != null)
                    {
                        qecNative.Dispose();
                    }
                    if(dataNative!=null)
                    {
                        dataNative.Dispose();
                    }
                }
                this.disposedValue = true;
            }           
        }

        ~QECStudy()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            // No finalizer run is needed after explicit disposal.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region ISite Members

        public System.ComponentModel.ISite Site { get; set; }

        public Bravevia.Phoenix.MotionControl.Channel.Channel OwnerChannel
        {
            // The site's container as a Channel, or null when there is no site or the container is
            // some other type.
            get { return (this.Site == null) ? null : this.Site.Container as Bravevia.Phoenix.MotionControl.Channel.Channel; }
        }

        public event EventHandler Disposed;

        #endregion
    }
}

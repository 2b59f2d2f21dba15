/*
 * Gives per-controller access to the controller-side tapping app. Initialization wraps each
 * controller in an InnerDrillTap, in array order, and the singleton's indexer returns the wrapper
 * at the same position. Each wrapper looks up the "DrillTap" app once, then passes FollowTapParam
 * values to it or reads an index back from it. For a controller without that app, the wrapper's
 * Set does nothing.
 */
using System;
using System.Linq;
using Bravevia.MotionControl;

namespace ControllerApp
{
    /// <summary>
    /// 追随攻丝参数
    /// </summary>
    public struct FollowTapParam
    {
        /// <summary>
        /// 开关位
        /// </summary>
        public byte OnOffSign
        {
            get;set;
        }

        /// <summary>
        /// 追随系数符号位
        /// </summary>
        public byte Sign
        {
            get; set;
        }

        /// <summary>
        /// 速度同步系数分子
        /// </summary>
        public int FollowRatioNum
        {
            get; set;
        }

        /// <summary>
        /// 速度同步系数分母
        /// </summary>
        public int FollowRatioDen
        {
            get; set;
        }

        /// <summary>
        /// 主轴经过段数设定
        /// </summary>
        public byte Index
        {
            get; set;
        }

        /// <summary>
        /// 主轴最大停止速度
        /// </summary>
        public int StopMaxSpeed
        {
            get; set;
        }

        /// <summary>
        /// 最大补偿偏差
        /// </summary>
        public int MaxStopCompansationDiffer
        {
            get; set;
        }

        /// <summary>
        /// 补偿速度添加系数的分子
        /// </summary>
        public int CompRatioNum
        {
            get; set;
        }

        /// <summary>
        /// 补偿速度添加系数的分母
        /// </summary>
        public int CompRatioDen
        {
            get; set;
        }
    }

    /// <summary>
    /// 攻丝功能
    /// </summary>
    public class DrillTap
    {
        /// <summary>
        /// 内部类
        /// </summary>
        private InnerDrillTap[] innerDrillTaps;
        /// <summary>
        /// Created lazily by Instance. Initialization must run before the indexer is used, because
        /// the wrapper array is only allocated there.
        /// </summary>
        private static DrillTap instance;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="controllers"></param>
        public void Initialization(Controller[] controllers)
        {
            // Calling this again replaces all wrappers; index i always corresponds to
            // controllers[i].
            this.innerDrillTaps = new InnerDrillTap[controllers.Length];
            for (int i = 0; i < controllers.Length; i++)
            {
                this.innerDrillTaps[i] = new InnerDrillTap(controllers[i]);
            }
        }

        /// <summary>
        /// 单例
        /// </summary>
        public static DrillTap Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DrillTap();
                }
                return instance;
            }
        }
        /// <summary>
        /// 重载
        /// </summary>
        public InnerDrillTap this[int index]
        {
            get
            {
                return this.innerDrillTaps[index];
            }
        }
    }

    /// <summary>
    /// 追随功能内部类
    /// </summary>  
    public class InnerDrillTap
    {
        #region 成员变量
        private const string DRILLTAPNAME = "DrillTap";
        private readonly Bravevia.MotionControl.DrillTap drillTap;
        #endregion
        #region 构造函数
        public InnerDrillTap(Controller ctrl)
        {
            // The GetApp result is kept only when it is non-null. Otherwise the field stays null,
            // and Set returns without calling the controller.
            object oTmp = ctrl.GetApp(DRILLTAPNAME);
            if (oTmp != null)
            {
                this.drillTap = (Bravevia.MotionControl.DrillTap)oTmp;
                return;
            }
            this.drillTap = null;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="param"></param>

        public void Set(FollowTapParam param)
        {
            try
            {
                if (null == this.drillTap)
                {
                    return;
                }
                // The argument order differs from the struct's declaration order: CompRatioNum and
                // CompRatioDen come before MaxStopCompansationDiffer.
                this.drillTap.Set(param.OnOffSign, param.Sign, param.FollowRatioNum,
                                param.FollowRatioDen, param.Index, param.StopMaxSpeed,
                                param.CompRatioNum, param.CompRatioDen, 
                                param.MaxStopCompansationDiffer,-1,-1);
            }
            catch (Exception ex)
            {
                // A failure is logged, with internal details plus a localized warning, and is not
                // rethrown, so the caller cannot tell whether the parameters reached the
                // controller.
                Bravevia.Phoenix.LogService.Log.Inner(ex.Message, ex.StackTrace);
                Bravevia.Phoenix.LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("APP.SetDrillTapFailed", "追随攻丝参数设置失败！")));
            }

        }

        /// <summary>
        /// Returns the index reported by the controller app and discards the state read alongside
        /// it. Any exception, including one caused by a missing app, makes the result 0.
        /// </summary>
        public int Get()
        {
            try
            {
                int index = 0, state = 0;
                this.drillTap.Get(ref index, ref state);
                return index;
            }
            catch 
            {
                return 0;
            }
        }
        #endregion
    }
}

/*
 * Rotary axis whose displayed position can wrap into a window set by LowerAngle and UpperAngle.
 * When CycleAngles is on, NominalPosition and Feedback fold MCC's raw value through TakeRemainder.
 * Position uses the folded value only while MCC.PositionAsNominal is set; otherwise it returns the
 * raw value. CycleAngles lives in the controller behind a proxy port created in
 * InitializeProxyPorts, which must run before the flag is read or written. Radius feeds ArcLength
 * and decides RotaryType.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using System;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// 旋转轴类
    /// </summary>
    public class RotaryAxis : Axis
    {
        /// <summary>
        /// The default window is [0, 360). The default radius, 360/(2π), is the number of degrees
        /// in one radian; it is non-zero, so RotaryType starts as Line.
        /// </summary>
        private double lowerAngle;
        private double radius = 360 / (2 * 3.14159265358979323874);
        private double upperAngle = 360;
        /// <summary>
        /// Π的值
        /// </summary>
        public const double PIE = 3.14159265358979323874;

        #region 构造器 Constructors

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="index">在挂载卡上的位置</param>
        public RotaryAxis(string name, int index)
            : base(name, index)
        {
            Type = AxisType.Rotary;
        }

        /// <summary>
        /// 初始化轴代理属性
        /// </summary>
        protected override void InitializeProxyPorts()
        {
            // Base ports are created first, then the cycle flag port bound to this axis Index.
            // Until this runs, CycleAngles_Obj is null and CycleAngles throws.
            base.InitializeProxyPorts();
            MCC mcc = MCC.Instance;
            CycleAngles_Obj = new ProxyPort<bool>(mcc.MccProxy.GetAxisCycleAngles,
                mcc.MccProxy.SetAxisCycleAngles, mcc.MccProxy.GetAxisCycleAnglesAddress, Index);
        }

        #endregion 构造器 Constructors

        #region Axis 属性 Properties

        /// <summary>
        /// 旋转轴的旋转半径，单位: 圈/360°
        /// </summary>
        [ParamAttribute("Control")]
        [Attr("Name", "${LS:Param.Radius, 半径值}(${AN})")]
        [Attr("Desc", "${AN}${LS:Param.DescRadius, 旋转轴的半径值}")]
        [Attr("Tag", "Manufacturer, AX")]
        public double Radius
        {
            get { return radius; }
            set
            {
                // Negative values are dropped without error. Zero is accepted and switches
                // RotaryType to Rotary.
                if (value < 0)
                {
                    return;
                }
                radius = value;
            }
        }

        /// <summary>
        /// 旋转类型
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public RotaryType RotaryType
        {
            get
            {
                // The type has no storage: it is derived from Radius on every read, and the setter
                // discards its value.
                if (this.Radius == 0)
                {
                    return RotaryType.Rotary;
                }
                return RotaryType.Line;
            }
            protected set
            {
            }
        }

        /// <summary>
        /// 圆弧半径为1时的弧长，单位：度，一圈为360度
        /// </summary>
        public virtual double ArcLength
        {
            get
            {
                // Arc length is radius times angle in radians; with the default radius of 57.2958,
                // 90° gives 90.
                return Radius * Angle * PIE / 180;
            }
        }

        /// <summary>
        /// 角度值循环显示开启或关闭。true: 角度循环显示开启；false: 角度循环显示关闭。
        /// </summary>
        [ParamAttribute("Control")]
        [Attr("Name", "${LS:Param.CycleAngles, 角度循环显示}(${AN})")]
        [Attr("Desc", "${AN}${LS:Param.DescCycleAngles, 角度循环显示。true: 角度循环显示开启；false: 角度循环显示关闭}")]
        [Attr("Tag", "Manufacturer, AX")]
        [VersionScope(Scope.MultiMode)]
        [RTPLCCompatible]
        public bool CycleAngles
        {
            get
            {
                return CycleAngles_Obj.Value;
            }
            set
            {
                CycleAngles_Obj.Value = value;
            }
        }

        /// <summary>
        /// 角度值循环显示开启或关闭代理属性
        /// </summary>
        [VersionScope(Scope.New)]
        internal ProxyPort<bool> CycleAngles_Obj { get; private set; }

        /// <summary>
        /// 角度循环显示的下限值
        /// </summary>
        [ParamAttribute("Control")]
        [Attr("Name", "${LS:Param.LowerAngle, 角度循环下限}(${AN})")]
        [Attr("Desc", "${AN}${LS:Param.DescLowerAngle, 角度循环显示为是时，显示的下限}")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("Format", "%f3")]
        public double LowerAngle
        {
            get
            {
                return lowerAngle;
            }
            set
            {
                // The lower bound must stay strictly below the upper one. To move the window from
                // [0,360) to [400,500), set UpperAngle to 500 before setting LowerAngle to 400;
                // the other order throws.
                if (value >= upperAngle)
                {
                    throw new Exception(string.Format(Localizer.LS("Core.LowerAngle", "验证失败: 输入值应在[{0},{1}]之间"), 0, UpperAngle));
                }
                lowerAngle = value;
            }
        }

        /// <summary>
        /// 角度循环显示的上限值
        /// </summary>
        [ParamAttribute("Control")]
        [Attr("Name", "${LS:Param.UpperAngle, 角度循环上限}(${AN})")]
        [Attr("Desc", "${AN}${LS:Param.DescUpperAngle, 角度循环显示为是时，显示的上限}")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("Format", "%f3")]
        public double UpperAngle
        {
            get
            {
                return upperAngle;
            }
            set
            {
                // Must likewise stay strictly above the lower bound; setting it equal throws.
                if (value <= lowerAngle)
                {
                    throw new Exception(string.Format(Localizer.LS("Core.UpperAngle", "验证失败: 输入值应在[{0},{1}]之间"), 0, LowerAngle));
                }
                upperAngle = value;
            }
        }

        /// <summary>
        /// 角度
        /// </summary>
        [Obsolete]
        [Dyn]
        public virtual double Angle
        {
            get
            {
                // Alias of Position, so it follows the same wrapping rules.
                return Position;
            }
            set
            {
                Position = value;
            }
        }

        /// <summary>
        /// 角度反馈
        /// </summary>
        [Obsolete]
        public virtual double FeedbackAngle
        {
            get
            {
                return Feedback;
            }
        }

        /// <summary>
        /// 位置值，
        /// 在角度值循环显示设置中，开启，设置下限30，上线60：
        /// 位置值30到60内变化，显示30到60；
        /// 位置值60到90内变化，显示30到60；
        /// 依次类推，到-30到0内变化，显示30到60。
        /// </summary>
        [Dyn]
        public override double Position
        {
            get
            {
                // With PositionAsNominal set, the read goes through NominalPosition and is wrapped
                // when CycleAngles is on. Without it, the raw MCC position is returned unwrapped.
                if (MotionControlCore.MCC.PositionAsNominal)
                {
                    return NominalPosition;
                }

                double pso = MotionControlCore.MCC.GetPosition(Index);
                return pso;
            }
            set
            {
                // The value goes to MCC as given, with isPhysical false, and is not folded into
                // the window.
                MotionControlCore.MCC.SetPosition(Index, value, isPhysical: false);
            }
        }

        /// <summary>
        /// 名义位置
        /// </summary>
        public override double NominalPosition
        {
            get
            {
                double pso = 0;
                pso = MotionControlCore.MCC.GetPosition(Index);
                if (!CycleAngles)
                {
                    return pso;
                }

                return TakeRemainder(pso);
            }
        }

        /// <summary>
        /// 角度值(因角度值循环显示已自动处理了坐标值，所以此属性是与位置值相同的)
        /// </summary>
        public override double Feedback
        {
            get
            {
                // Base feedback is folded into the same window as NominalPosition whenever
                // CycleAngles is on.
                double pso = base.Feedback;
                if (CycleAngles == false)
                    return pso;
                else
                    return TakeRemainder(pso);
            }
        }

        /// <summary>
        /// 取余计算
        /// </summary>
        private double TakeRemainder(double pso)
        {
            double rem = pso;
            double angleDist = upperAngle - lowerAngle;
            // Folds pso into [lower, upper) by taking the remainder of its offset from lower. With
            // a window of 30 to 60, 95 gives offset 65, remainder 5, result 35.
            double offset = pso - this.lowerAngle;
            double offsetRemainder = offset % angleDist;
            // C# % keeps the sign of the dividend, so a negative remainder is lifted by one window
            // width. For example, -10 gives offset -40 and remainder -10, which becomes 20 for a
            // result of 50.
            offsetRemainder = offsetRemainder + (offsetRemainder < 0 ? angleDist : 0);
            rem = this.lowerAngle + offsetRemainder;
            // A result within 1e-9 of upper is returned as upper minus 1e-9, keeping it below the
            // upper bound. A result near lower snaps to lower, and one near zero to exactly 0.
            if (this.upperAngle - 0.000000001 < rem && rem < this.upperAngle + 0.000000001)
            { return this.upperAngle - 0.000000001; }
            if (this.lowerAngle - 0.000000001 < rem && rem < this.lowerAngle + 0.000000001)
            { return this.lowerAngle; }
            if (-0.000000001 < rem && rem < 0.000000001)
            { return 0; }
            return rem;
        }

        #endregion Axis 属性 Properties

    }
}

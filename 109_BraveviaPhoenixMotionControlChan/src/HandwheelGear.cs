using System;
using System.ComponentModel;
using System.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel.Motions;

namespace Bravevia.Phoenix.MotionControl.Channel
{
  /// <summary>
  /// 手轮齿轮
  /// </summary>
  public class HandwheelGear : IDisposable, IComponent, ISerializableObject
  {
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="handwheelDevice">HandwheelDevice对象</param>
    /// <param name="name">名称</param>
    /// <param name="auto">自动加工</param>
    public HandwheelGear(HandwheelDevice handwheelDevice, string name, Auto auto)
    {
      this.handwheelDevice = handwheelDevice;
      this.name = name;
      this.auto = auto;
    }

    #region 属性
    /// <summary>
    /// 获取或设置自动快速倍率
    /// </summary>
    public double AutoG00Frp { get { return 0; } set { } }

    /// <summary>
    /// 获取或设置自动切削进给倍率
    /// </summary>
    public double AutoGXXFrp { get { return 0; } set { } }

    /// <summary>
    /// 获取或设置手轮齿轮引导空间速度
    /// </summary>
    public double HWGearG00Frp { get { return 0; } set { } }

    /// <summary>
    /// 获取或设置手轮齿轮引导进给倍率
    /// </summary>
    public double HWGearGXXFrp { get { return 0; } set { } }

    /// <summary>
    /// 获取HandwheelDevice对象
    /// </summary>
    public HandwheelDevice HandwheelDevice { get { return handwheelDevice; } }

    /// <summary>
    /// 获取自动加工
    /// </summary>
    public Auto Auto { get { return auto; } }

    /// <summary>
    /// 获取或设置一个值：该值指示允许手轮倒行
    /// </summary>
    [Param("Control")]
    [Attr("Name", "${LS:Param.NameHandwheelGearCanBackWard, 手轮倒行开关}")]
    [Attr("Desc", "${LS:Param.DescHandwheelGearCanBackWard, 自动模式下，在手轮引导过程中，手轮是否可以倒行。}")]
    [Attr("Tag", "Manufacturer,MC")]
    public bool CanBackWard { get { return true; } set { } }

    /// <summary>
    /// 设置一个值：该值指示是否获取手轮齿轮控制权
    /// </summary>
    public bool Enter
    {
      set
      {
        if (value)
          isEntered = true;
      }
    }

    /// <summary>
    /// 获取或设置手轮齿轮引导倍率
    /// </summary>
    [Param("Control")]
    [Attr("Name", "${LS:Param.NameHandwheelGearFactor, 手轮引导倍率}")]
    [Attr("Desc", "${LS:Param.DescHandwheelGearFactor, 自动模式下，在手轮引导过程中，手轮转动速度与进给速度的比值。值越大，手轮引导的速度越快。}")]
    [Attr("Format", "%f6")]
    [Attr("Tag", "Manufacturer,MC")]
    [Attr("Check", "{L = 0, GE = 1000}")]
    public double HandwheelGearFactor { get { return 0; } set { } }

    /// <summary>
    /// 获取或设置手轮齿轮引导倍率0
    /// </summary>
    [Param("Control")]
    [Attr("Name", "${LS:Param.NameHandwheelGearFactor0, 手轮*1档对应的引导倍率}")]
    [Attr("Desc", "${LS:Param.DescHandwheelGearFactor0, 自动模式下，在手轮引导过程中，处于*1档时，手轮引导倍率与该值相乘。}")]
    [Attr("Format", "%f6")]
    [Attr("Tag", "Manufacturer,MC")]
    [Attr("Check", "{L = 0.1, GE = 1}")]
    public double HandwheelGearFactor0 { get { return 0; } set { } }

    /// <summary>
    /// 获取或设置手轮齿轮引导倍率1
    /// </summary>
    [Param("Control")]
    [Attr("Name", "${LS:Param.NameHandwheelGearFactor1, 手轮*10档对应的引导倍率}")]
    [Attr("Desc", "${LS:Param.DescHandwheelGearFactor1, 自动模式下，在手轮引导过程中，处于*10档时，手轮引导倍率与该值相乘。}")]
    [Attr("Format", "%f6")]
    [Attr("Tag", "Manufacturer,MC")]
    [Attr("Check", "{L = 0.1, GE = 1}")]
    public double HandwheelGearFactor1 { get { return 0; } set { } }

    /// <summary>
    /// 获取或设置手轮齿轮引导倍率2
    /// </summary>
    [Param("Control")]
    [Attr("Name", "${LS:Param.NameHandwheelGearFactor2, 手轮*100档对应的引导倍率}")]
    [Attr("Desc", "${LS:Param.DescHandwheelGearFactor2, 自动模式下，在手轮引导过程中，处于*100档时，手轮引导倍率与该值相乘。}")]
    [Attr("Format", "%f6")]
    [Attr("Tag", "Manufacturer,MC")]
    [Attr("Check", "{L = 0.1, GE = 1}")]
    public double HandwheelGearFactor2 { get { return 0; } set { } }

    /// <summary>
    /// 是否已经获取到手轮齿轮控制权，处于引导中。
    /// </summary>
    public bool IsEntered { get { return isEntered; } private set { isEntered = value; } }

    /// <summary>
    /// 设置一个值：该值指示是否释放手轮齿轮控制权
    /// </summary>
    public bool Leave
    {
      set
      {
        if (value)
          isEntered = false;
      }
    }

    /// <summary>
    /// 获取手轮脉冲
    /// </summary>
    public int PulseCount { get { return 0; } }

    /// <summary>
    /// 获取或设置方向
    /// </summary>
    public int Direction { get { return 0; } set { } }
    #endregion

    #region 接口实现
    /// <summary>
    /// 获取 System.ComponentModel.ISite，表示 component
    /// </summary>
    public ISite Site { get { return site; } set { site = value; } }

    /// <summary>
    /// 表示在组件被 Disposed() 方法释放时发生的事件
    /// </summary>
    public event EventHandler Disposed
    {
      // Handlers passed to add are dropped, so a subscriber to Disposed is never called;
      // disposedHandler is not filled from here.
      add { }
      remove { }
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public void Dispose()
    {
    }

    /// <summary>
    /// 获取名称
    /// </summary>
    public string Name { get { return name; } }

    /// <summary>
    /// Virtual so a subclass can supply loading; this body ignores the written value.
    /// </summary>
    public virtual bool Load { set { } }

    /// <summary>
    /// Virtual for the same reason as Load; writing true persists nothing here.
    /// </summary>
    public virtual bool Save { set { } }
    #endregion

    #region 公共方法
    /// <summary>
    /// 初始化
    /// </summary>
    /// <returns></returns>
    public bool Initialization()
    {
      // Always reports success, so a caller cannot detect a failed initialization through this
      // return value.
      return true;
    }
    #endregion

    #region 事件处理程序
    /// <summary>
    /// 加工状态监视
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Channel_StateChanged(object sender, ChannelStateChangedEventArgs e)
    {
    }
    #endregion

    #region 私有方法
    /// <summary>
    /// 释放资源
    /// </summary>
    /// <param name="disposing">由用户调用时为true；由系统析构时调用为false</param>
    private void Dispose(bool disposing)
    {
    }

    /// <summary>
    /// 重置历史记录
    /// </summary>
    private void ResetHistory()
    {
    }

    /// <summary>
    /// 根据手轮脉冲变化，更新插补器的进给速度与空间速度
    /// </summary>
    private void Update()
    {
    }

    /// <summary>
    /// 更新计算进给速度
    /// </summary>
    private double UpdateCalculate()
    {
      // Always returns 0. Any speed derived from it through UpdateAimFeedrateG00 or
      // UpdateAimFeedrateGXX would be zero.
      return 0;
    }

    /// <summary>
    /// 更新目标模态空间速度
    /// </summary>
    /// <param name="calculate"></param>
    private void UpdateAimFeedrateG00(double calculate)
    {
    }

    /// <summary>
    /// 更新目标模态切削进给速度
    /// </summary>
    /// <param name="calculate"></param>
    private void UpdateAimFeedrateGXX(double calculate)
    {
    }

    /// <summary>
    /// 更新历史值
    /// </summary>
    private void UpdateHistory()
    {
    }

    /// <summary>
    /// 工作
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Work(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The body is empty, so calling it has no effect.
    /// </summary>
    private void Refresh()
    {
    }
    #endregion

    /// <summary>
    /// These members are declared readonly but the constructor does not set them, so each keeps its
    /// default value (null or 0) for the object's lifetime.
    /// </summary>
    private readonly CancellationTokenSource cancelTokenSource;
    /// <summary>
    /// Stays null, so any indexed access to it through writeIndex would throw a
    /// NullReferenceException.
    /// </summary>
    private readonly int[] data;
    private readonly AutoResetEvent enterEvent;
    private readonly object enterLocker;
    /// <summary>
    /// Stays 0 because the constructor assigns nothing; dividing an integer by it would throw a
    /// DivideByZeroException.
    /// </summary>
    private readonly int interruptNumPerHWPulse;
    private readonly object updateFrpLocker;
    private bool disposed;
    private bool initialized;
    private bool isUpdating;
    private int lastCount;
    private int writeIndex;
    private int zeroFrpJudgeCycle;
    private int direction;
    /// <summary>
    /// The public properties of the same names return 0 and ignore writes, so these fields never
    /// receive those values.
    /// </summary>
    private double autoG00Frp, autoGXXFrp, hwGearG00Frp, hwGearGXXFrp;
    private readonly HandwheelDevice handwheelDevice;
    private readonly Auto auto;
    /// <summary>
    /// The CanBackWard property always returns true and never reads this field.
    /// </summary>
    private bool canBackWard;
    private double lastUpdateTicks;
    /// <summary>
    /// According to their Desc text, these multiply HandwheelGearFactor for the *1, *10 and *100
    /// steps. For example, a base factor of 2 with a *10 factor of 0.5 gives 1.0. The matching
    /// properties return 0 and do not use these fields.
    /// </summary>
    private double _gearFactor0, _gearFactor1, _gearFactor2;
    private bool isEntered;
    private ISite site;
    private EventHandler disposedHandler;
    private readonly string name;

    /// <summary>
    /// 获取历史总和
    /// </summary>
    private double HistoryTotal { get { return 0; } }
  }
}

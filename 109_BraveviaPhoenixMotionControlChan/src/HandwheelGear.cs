using System;
using System.ComponentModel;
using System.Linq;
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
      // The pulses of the last ten updates (periods of the runtime's multimedia timer), whose rate sets the overrides.
      this.data = new int[10];
      this.enterLocker = new object();
      this.updateFrpLocker = new object();
    }

    #region 属性
    /// <summary>
    /// 获取或设置自动快速倍率
    /// </summary>
    public double AutoG00Frp { get { return autoG00Frp; } set { autoG00Frp = value; } }

    /// <summary>
    /// 获取或设置自动切削进给倍率
    /// </summary>
    public double AutoGXXFrp { get { return autoGXXFrp; } set { autoGXXFrp = value; } }

    /// <summary>
    /// 获取或设置手轮齿轮引导空间速度
    /// </summary>
    public double HWGearG00Frp { get { return hwGearG00Frp; } set { hwGearG00Frp = value; } }

    /// <summary>
    /// 获取或设置手轮齿轮引导进给倍率
    /// </summary>
    public double HWGearGXXFrp { get { return hwGearGXXFrp; } set { hwGearGXXFrp = value; } }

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
    public bool CanBackWard { get { return canBackWard; } set { canBackWard = value; } }

    /// <summary>
    /// 设置一个值：该值指示是否获取手轮齿轮控制权
    /// </summary>
    public bool Enter
    {
      set
      {
        // Keeps the auto overrides, holds the program (overrides 0) until the handwheel turns and sets the task
        // engine's handwheel-gear state (the NC issuer's).
        if (!value || handwheelDevice == null)
          return;
        lock (enterLocker)
        {
          if (isEntered)
            return;
          AutoG00Frp = auto.OwnerChannel.G00Frp;
          AutoGXXFrp = auto.OwnerChannel.GXXFrp;
          lock (updateFrpLocker)
          {
            ResetHistory();
            lastCount = PulseCount;
            UpdateAimFeedrateG00(0);
            UpdateAimFeedrateGXX(0);
            isEntered = true;
          }
          auto.IsGearEntered = true;
        }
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
    public double HandwheelGearFactor { get { return handwheelGearFactor; } set { handwheelGearFactor = value; } }

    /// <summary>
    /// 获取或设置手轮齿轮引导倍率0
    /// </summary>
    [Param("Control")]
    [Attr("Name", "${LS:Param.NameHandwheelGearFactor0, 手轮*1档对应的引导倍率}")]
    [Attr("Desc", "${LS:Param.DescHandwheelGearFactor0, 自动模式下，在手轮引导过程中，处于*1档时，手轮引导倍率与该值相乘。}")]
    [Attr("Format", "%f6")]
    [Attr("Tag", "Manufacturer,MC")]
    [Attr("Check", "{L = 0.1, GE = 1}")]
    public double HandwheelGearFactor0 { get { return _gearFactor0; } set { _gearFactor0 = value; } }

    /// <summary>
    /// 获取或设置手轮齿轮引导倍率1
    /// </summary>
    [Param("Control")]
    [Attr("Name", "${LS:Param.NameHandwheelGearFactor1, 手轮*10档对应的引导倍率}")]
    [Attr("Desc", "${LS:Param.DescHandwheelGearFactor1, 自动模式下，在手轮引导过程中，处于*10档时，手轮引导倍率与该值相乘。}")]
    [Attr("Format", "%f6")]
    [Attr("Tag", "Manufacturer,MC")]
    [Attr("Check", "{L = 0.1, GE = 1}")]
    public double HandwheelGearFactor1 { get { return _gearFactor1; } set { _gearFactor1 = value; } }

    /// <summary>
    /// 获取或设置手轮齿轮引导倍率2
    /// </summary>
    [Param("Control")]
    [Attr("Name", "${LS:Param.NameHandwheelGearFactor2, 手轮*100档对应的引导倍率}")]
    [Attr("Desc", "${LS:Param.DescHandwheelGearFactor2, 自动模式下，在手轮引导过程中，处于*100档时，手轮引导倍率与该值相乘。}")]
    [Attr("Format", "%f6")]
    [Attr("Tag", "Manufacturer,MC")]
    [Attr("Check", "{L = 0.1, GE = 1}")]
    public double HandwheelGearFactor2 { get { return _gearFactor2; } set { _gearFactor2 = value; } }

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
        // Gives the auto overrides back and clears the task engine's handwheel-gear state.
        if (!value)
          return;
        lock (enterLocker)
        {
          if (!isEntered)
            return;
          lock (updateFrpLocker)
            isEntered = false;
          auto.IsGearEntered = false;
          auto.OwnerChannel.G00Frp = AutoG00Frp;
          auto.OwnerChannel.GXXFrp = AutoGXXFrp;
        }
      }
    }

    /// <summary>
    /// 获取手轮脉冲
    /// </summary>
    public int PulseCount { get { return handwheelDevice?.PulseCount ?? 0; } }

    /// <summary>
    /// 获取或设置方向
    /// </summary>
    public int Direction { get { return direction; } set { direction = value; } }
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
      Dispose(true);
    }

    /// <summary>
    /// 获取名称
    /// </summary>
    public string Name { get { return name; } }

    /// <summary>
    /// As Jog's: assigning any value reads back (or writes) the gear's parameters (HandwheelGear_<name>.xml).
    /// </summary>
    public virtual bool Load { set { SerializationContext.GetContext(this).Deserialize(PresistenceService.Load(this)); } }

    public virtual bool Save { set { PresistenceService.Save(this, SerializationContext.GetContext(this).Serialize()); } }
    #endregion

    #region 公共方法
    /// <summary>
    /// 初始化
    /// </summary>
    /// <returns></returns>
    public bool Initialization()
    {
      // Reads the parameters; while entered, each period of the runtime's multimedia timer updates the
      // overrides from the handwheel (Work).
      if (initialized)
        return true;
      Load = true;
      Runtime.Instance.MultimediaTimer.Elapsed += Work;
      initialized = true;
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
      if (disposed)
        return;
      Leave = true;
      if (initialized)
        Runtime.Instance.MultimediaTimer.Elapsed -= Work;
      disposed = true;
    }

    /// <summary>
    /// 重置历史记录
    /// </summary>
    private void ResetHistory()
    {
      Array.Clear(data, 0, data.Length);
      writeIndex = 0;
    }

    /// <summary>
    /// 根据手轮脉冲变化，更新插补器的进给速度与空间速度
    /// </summary>
    private void Update()
    {
      lock (updateFrpLocker)
      {
        if (!isEntered)
          return;
        UpdateHistory();
        double calculate = UpdateCalculate();
        UpdateAimFeedrateG00(calculate);
        UpdateAimFeedrateGXX(calculate);
      }
    }

    /// <summary>
    /// 更新计算进给速度
    /// </summary>
    private double UpdateCalculate()
    {
      // The override in %: the handwheel's pulses a second over the history times HandwheelGearFactor and the factor
      // of the step its ratio selects (*1, *10, *100; others 1), e.g. 100 pulses/s at factors 1 and 1 give 100 %.
      double seconds = data.Length * Runtime.Instance.MultimediaTimer.Period / 1000.0;
      int ratio = handwheelDevice?.Ratio ?? 0;
      double step = ratio == 0 ? HandwheelGearFactor0 : ratio == 1 ? HandwheelGearFactor1 : ratio == 2 ? HandwheelGearFactor2 : 1;
      return HistoryTotal / seconds * HandwheelGearFactor * step;
    }

    /// <summary>
    /// 更新目标模态空间速度
    /// </summary>
    /// <param name="calculate"></param>
    private void UpdateAimFeedrateG00(double calculate)
    {
      // The channel's rapid override (limited by its maximum), which the task engine runs the program at.
      HWGearG00Frp = calculate;
      auto.OwnerChannel.G00Frp = calculate;
    }

    /// <summary>
    /// 更新目标模态切削进给速度
    /// </summary>
    /// <param name="calculate"></param>
    private void UpdateAimFeedrateGXX(double calculate)
    {
      HWGearGXXFrp = calculate;
      auto.OwnerChannel.GXXFrp = calculate;
    }

    /// <summary>
    /// 更新历史值
    /// </summary>
    private void UpdateHistory()
    {
      // The pulses since the last update; turning back (Direction -1) does not advance the program.
      int count = PulseCount;
      int pulses = unchecked(count - lastCount);
      lastCount = count;
      if (pulses != 0)
        Direction = Math.Sign(pulses);
      data[writeIndex] = Math.Max(pulses, 0);
      writeIndex = (writeIndex + 1) % data.Length;
    }

    /// <summary>
    /// 工作
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Work(object sender, EventArgs e)
    {
      if (isEntered)
        Update();
    }

    /// <summary>
    /// The body is empty, so calling it has no effect.
    /// </summary>
    private void Refresh()
    {
    }
    #endregion

    /// <summary>
    /// The constructor does not set cancelTokenSource, enterEvent and interruptNumPerHWPulse, so each
    /// keeps its default value (null or 0) for the object's lifetime.
    /// </summary>
    private readonly CancellationTokenSource cancelTokenSource;
    /// <summary>
    /// The pulses counted at each of the last updates, a ring whose next entry is writeIndex.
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
    /// The auto overrides kept on entering, given back on leaving; the guide's overrides last set.
    /// </summary>
    private double autoG00Frp, autoGXXFrp, hwGearG00Frp, hwGearGXXFrp;
    private readonly HandwheelDevice handwheelDevice;
    private readonly Auto auto;
    private bool canBackWard;
    private double lastUpdateTicks;
    /// <summary>
    /// According to their Desc text, these multiply HandwheelGearFactor for the *1, *10 and *100
    /// steps. For example, a base factor of 2 with a *10 factor of 0.5 gives 1.0.
    /// </summary>
    private double _gearFactor0, _gearFactor1, _gearFactor2, handwheelGearFactor;
    private bool isEntered;
    private ISite site;
    private EventHandler disposedHandler;
    private readonly string name;

    /// <summary>
    /// 获取历史总和
    /// </summary>
    private double HistoryTotal { get { return data.Sum(); } }
  }
}

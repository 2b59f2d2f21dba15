using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Protocol;

namespace Bravevia.Phoenix.MotionControl.Channel
{
  /// <summary>
  /// 用作通道的类，以类的形式定义通道参数
  /// </summary>
  public class MCChannel : Channel
  {
    public MCChannel(string name) : base(name)
    {
    }

    /// <summary>
    /// The channel's auto task (the first MCAuto added to it).
    /// </summary>
    private MCAuto Auto
    {
      get
      {
        foreach (var component in Components)
        {
          if (component is MCAuto auto)
            return auto;
        }
        return null;
      }
    }

    /// <summary>
    /// 初始化是创建
    /// </summary>
    /// <param name="index"></param>
    public void Initialization(int index)
    {
      Index = index;
      Type = ChannelType.MC;
    }

    /// <summary>
    /// 释放本类占用的内存资源
    /// </summary>
    public override void Dispose()
    {
      base.Dispose();
    }

    #region 属性
    /// <summary>
    /// 获取 自动加工状态
    /// </summary>
    public TaskState AutoTaskState { get { return Auto?.State ?? TaskState.Idle; } }

    /// <summary>
    /// 获取自动加工解释器状态
    /// </summary>
    public IssuerState AutoIssuerState { get { return Auto?.IssuerState ?? default(IssuerState); } }

    /// <summary>
    /// Whether the auto task last stopped after running all its code (true while there is none).
    /// </summary>
    public bool IsStopNormal { get { return Auto?.IsStoppedNormal ?? true; } }

    /// <summary>
    /// 获取或设置 程序目录
    /// </summary>
    public string ProgDir { get { return progDir; } set { progDir = value; } }

    /// <summary>
    /// 获取或设置 内存代码（自动任务的Code）
    /// </summary>
    public string Code { get { return Auto?.Code; } set { if (Auto != null) Auto.Code = value; } }

    /// <summary>
    /// 获取或设置 空程倍率
    /// </summary>
    public new double G00Frp { get { return base.G00Frp; } set { base.G00Frp = value; } }

    /// <summary>
    /// 获取或设置 允许用户手动设置的空程倍率上限值。
    /// </summary>
    [Param("Control")]
    [Attr("Name", "${LS:Param.NameMaxG00Frp, 最大空程倍率}")]
    [Attr("Desc", "${LS:Param.DescMaxG00Frp, 允许用户设定的最大空程倍率。}")]
    [Attr("Unit", "%")]
    [Attr("Format", "%f0")]
    [Attr("Check", "{LE = 100, GE = 200}")]
    [Attr("Tag", "Manufacturer,MC")]
    public new double MaxG00Frp { get { return base.MaxG00Frp; } set { base.MaxG00Frp = value; } }

    /// <summary>
    /// 获取或设置 切削倍率
    /// </summary>
    public new double GXXFrp { get { return base.GXXFrp; } set { base.GXXFrp = value; } }

    /// <summary>
    /// 设置一个值：该值指示是否发出启动代码的指令。
    /// </summary>
    public bool StartCode { set { if (Auto != null) Auto.StartCode = value; } }

    /// <summary>
    /// 获取或设置 程序号
    /// </summary>
    public int ProgNo { get { return progNo; } set { progNo = value; } }

    /// <summary>
    /// 设置一个值：该值指示是否启动。
    /// </summary>
    public bool Start { set { if (Auto != null) Auto.Start = value; } }

    /// <summary>
    /// 获取公共程序目录
    /// </summary>
    public string CommonProgDir { get { return null; } }

    /// <summary>
    /// 设置一个值：该值指示是否停止
    /// </summary>
    public bool Stop { set { if (Auto != null) Auto.Stop = value; } }

    /// <summary>
    /// 设置一个值：该值指示是否强行终止所有工艺动作，并复位。
    /// </summary>
    public bool Abort { set { if (Auto != null) Auto.Abort = value; } }

    /// <summary>
    /// 获取轴
    /// </summary>
    public Axis Axis { get { return Axes.Length > 0 ? Axes[0] : null; } }
    #endregion

    #region 事件处理程序
    /// <summary>
    /// The body is empty, so a state change raised to this handler changes nothing in the channel.
    /// </summary>
    private void OnStateChanged(object s, EventArgs e)
    {
    }
    #endregion

    #region 字段
    /// <summary>
    /// Backing fields of the program number and directory properties (the rates are the channel's).
    /// </summary>
    private int progNo;
    private string progDir;
    #endregion
  }
}

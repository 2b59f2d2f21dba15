/*
 * Represents a cutting-point coordinate component. It exposes machine coordinates, work
 * coordinates, an enable switch and an RTCP flag as parameters, each described by Param and Attr
 * metadata (display name, description, tag, unit mm, three-decimal format and a check expression).
 * It implements the component, dynamic-object and serialization contracts. Disposal is guarded by
 * a flag: the first completed Dispose raises Disposed to its subscribers and marks the object
 * disposed, and later calls return at once.
 */
using LuaNet;
using System;
using System.ComponentModel;
using System.Dynamic;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Protocol;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    /// <summary>
    /// 切割坐标
    /// </summary>
    public class CutCoor : DynamicObject, IComponent, ISerializableObject
    {
        /// <summary>
        /// The name is fixed here, because Name has only a private setter and nothing outside the
        /// class can rename the component.
        /// </summary>
        public CutCoor(string name)
        {
            this.Name = name;
        }

        private bool disposed = false;

        /// <summary>
        /// Holds the last value assigned through the write-only Load property, which has no getter,
        /// so only the class itself can read it.
        /// </summary>
        private bool load = false;

        /// <summary>
        /// Holds the last value assigned through the write-only Save property, which is likewise
        /// readable only inside the class.
        /// </summary>
        private bool save = false;

        /// <summary>
        /// 机械坐标
        /// </summary>
        private double[] machineCoor = null;

        /// <summary>
        /// 机械坐标
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameMachineCoor, 机械坐标}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescMachineCoor, 轴上的切割点机械坐标}")]
        [Attr("Tag", "Operator, MC")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "mm")]
        [Attr("Check", "{LE = -999999, GE = 999999}")]
        public ArrayData<double> MachineCoor
        {
            get { return null; }
            private set { }
        }

        /// <summary>
        /// 工件坐标
        /// </summary>
        private ArrayData<double> workCoor = null;

        /// <summary>
        /// 工件坐标
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameWorkCoor, 工件坐标}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescWorkCoor, 轴上的切割点工件坐标}")]
        [Attr("Tag", "Operator, MC")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "mm")]
        [Attr("Check", "{LE = -999999, GE = 999999}")]
        public ArrayData<double> WorkCoor
        {
            get { return null; }
            private set { }
        }

        /// <summary>
        /// 是否开启切割点坐标计算
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameEnable, 是否开启切割点坐标计算}")]
        [Attr("Desc", "${LS:Param.DescEnable, 是否开启切割点坐标计算 是:开启 否:关闭}")]
        [Attr("Tag", "Manufacturer, MC")]
        public bool Enable
        {
            get { return true; }
            set
            {
            }
        }

        /// <summary>
        /// 是否开启RTCP
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameRtcpOn, 是否开启了RTCP}")]
        [Attr("Desc", "${LS:Param.DescRtcpOn, 是否开启了RTCP 是:开启 否:关闭}")]
        [Attr("Tag", "Operator, MC")]
        public bool RtcpOn { get; private set; } = true;

        /// <summary>
        /// Both offset arrays start null and have private setters, so code outside the class can
        /// read them but not replace them.
        /// </summary>
        public double[] MachineCoorOffset { get; private set; } = null;

        public double[] ClcOffset { get; private set; } = null;


        #region IComponent

        public string Name { get; private set; }

        public bool Load { set { load = value; } }

        public bool Save { set { save = value; } }

        /// <summary>
        /// 获取或设置当前<see cref="Component"/>的<see cref="ISite"/>。
        /// </summary>
        public ISite Site { get; set; }

        #endregion IComponent

        #region IDisposable

        /// <summary>
        /// Backing delegate for Disposed. The explicit add and remove accessors forward to it so
        /// that Dispose(bool) can invoke it directly.
        /// </summary>
        private event EventHandler disposed_;

        public event EventHandler Disposed
        {
            add { this.disposed_ += value; }
            remove { this.disposed_ -= value; }
        }

        #endregion IDisposable

        #region ISerializableObject

        public bool Initialization(NLua lua, string path)
        {
            return true;
        }

        #endregion ISerializableObject

        /// <summary>
        /// 调试坐标
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private double GetWorkCoor(int index)
        {
            return 0;
        }

        /// <summary>
        /// 调试坐标
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private double GetMachineCoor(int index)
        {
            return 0;
        }

        #region 内部方法

        /// <summary>
        /// 挂载
        /// </summary>
        /// <param name="dispatch"></param>
        private void Attach(ICodeDispatch dispatch)
        {
        }

        /// <summary>
        /// 挂起
        /// </summary>
        /// <param name="dispatch"></param>
        private void Detach(ICodeDispatch dispatch)
        {
        }

        /// <summary>
        /// 自动状态发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Auto_StateChange(object sender, TaskStateChangedArgs e)
        {
        }

        /// <summary>
        /// 重写指令分发的方法条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNcCmdDispatch(object sender, CodeReadArgs e)
        {
        }

        /// <summary>
        /// 更新当前点位
        /// </summary>
        /// <param name="source"></param>
        /// <param name="bSyncronize">现在的坐标是通过同步获取的</param>
        private void UpdateCurrentPosition(ref FixedDoubles source, bool bSyncronize = false)
        {
        }

        /// <summary>
        /// 获取所在通道
        /// </summary>
        private Channel OwnerChannel
        {
            get
            {
                return null;
            }
        }

        #endregion 内部方法

        #region IDisposable Support

        /// <summary>
        /// 释放与重置非托管资源相关的应用程序定义的任务。
        /// </summary>
        public void Dispose()
        {
            // Passes true, so the path that notifies Disposed subscribers is the one taken.
            Dispose(true);
        }

        /// <summary>
        /// 释放非托管资源
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls stop here. For example, calling Dispose twice raises Disposed only
            // once.
            if (this.disposed)
            {
                return;
            }
            // A call with disposing set to false skips the notification but still marks the object
            // disposed.
            if (disposing == true && this.disposed_ != null)
            {
                // Handlers run synchronously on the calling thread, with this component as sender
                // and EventArgs.Empty as the arguments.
                this.disposed_(this, EventArgs.Empty);
            }
            // The flag is set only after the handlers return. If a handler throws, this line is
            // not reached, and a later Dispose call runs the notification again.
            this.disposed = true;
        }

        #endregion IDisposable Support
    }
}

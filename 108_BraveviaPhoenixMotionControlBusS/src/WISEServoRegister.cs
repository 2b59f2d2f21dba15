/*
 * Gives access to one servo's activation register through a native object obtained from the owning
 * service. Reading ServoRemainTimeHour runs the whole sequence: start a refresh, poll its state,
 * require success, then read the remaining hours into remainTimeHour. Any failed step is logged
 * with the axis name and stops the sequence, and the property still returns the stored field. The
 * other members pass straight through to the native object.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    public class WISEServoRegister
    {
        private readonly ServoServices ownerService;
        private readonly M2WiseRegNative wiseRegister;
        /// <summary>
        /// Starts at 65535, which the property returns if a refresh fails before any remaining time
        /// has been read.
        /// </summary>
        internal int remainTimeHour = 65535;
        internal WISEServoRegister(ServoServices owner)
        {
            ownerService = owner;
            wiseRegister = new M2WiseRegNative(ownerService.ServiceNative.M2WiseGetRigister());
        }

        /// <summary>
        /// 获取伺服的剩余时间（小时）
        /// </summary>
        public int ServoRemainTimeHour
        {
            get
            {
                // The success flag is ignored; the caller gets whatever remainTimeHour holds
                // afterwards.
                FreshDriverInfo(ref remainTimeHour, ownerService.Axis.Index);
                return remainTimeHour;

            }


        }

        internal bool FreshDriverInfo(ref int remainTimeH, int index)
        {
            if (!RefreshInfo())// 刷新伺服信息
            {
                Bravevia.Phoenix.LogService.Log.Inner(string.Format("axis {0} refresh info error!", ((Bravevia.Phoenix.Framework.ModuleBase)Core.Axes.Instance[index]).Name));
                return false;
            }
            // The poll checks every 20 ms for at most 1000 tries, about 20 seconds plus call
            // overhead.
            var timeOut = 0;
            var timeoutCount = 1000;
            while (GetRefreshState() == RigisterState.RIGISTER_RUNNING && timeOut < timeoutCount)
            {
                
                System.Threading.Thread.Sleep(20);
                timeOut++;
            }//查询刷新状态
            // The state is read again after the loop, so a refresh still running at timeout counts
            // as a failure.
            if (GetRefreshState() != RigisterState.RIGISTER_SUCCEED)
            {
                Bravevia.Phoenix.LogService.Log.Inner(string.Format("axis {0} refresh info state error!", ((Bravevia.Phoenix.Framework.ModuleBase)Core.Axes.Instance[index]).Name));
                return false;
            }
            if (GetRemainTime(ref remainTimeH) == false)// 获取伺服剩余时间
            {
                Bravevia.Phoenix.LogService.Log.Inner(string.Format("axis {0} get servo remain time error!", ((Bravevia.Phoenix.Framework.ModuleBase)Core.Axes.Instance[index]).Name));
                return false;

            }
            return true;
        }

        /// <summary>
        /// 刷新伺服信息
        /// </summary>
        internal bool RefreshInfo()// 刷新伺服信息
        {
            return wiseRegister.RefreshInfo();
        }

        /// <summary>
        /// 查询刷新的状态
        /// </summary>
        internal RigisterState GetRefreshState()
        {
            return wiseRegister.GetRefreshState();
        }

        /// <summary>
        /// 获取伺服的剩余的时长，单位小时，最大65535
        /// </summary>
        /// <param name="remainTime"></param>
        internal bool GetRemainTime(ref int remainTime)
        {
            return wiseRegister.GetRemainTime(ref remainTime);
        }

        /// <summary>
        /// 用剩余时间和客户地址激活伺服
        /// </summary>
        /// <param name="remain"></param>
        /// <param name="customerAddr"></param>
        internal bool Register(int remain, uint customerAddr)
        {
            return wiseRegister.Register(remain, customerAddr);
        }

        /// <summary>
        /// 获取激活伺服的状态
        /// </summary>
        internal RigisterState GetRigisterState()
        {
            return wiseRegister.GetRigisterState();
        }
    }
}

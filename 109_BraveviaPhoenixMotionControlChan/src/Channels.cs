/*
 * Keeps Channel objects in a Hashtable keyed by integer index, and runs a recurring one-minute
 * timer that starts in the constructor. It also declares a stdcall entry into the native
 * NccmdIssuer library, which registers an emergency-stop callback together with a pointer
 * argument. Reads and writes through the indexer go straight to the table.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.MotionControl.Channel {
    public  class Channels {
        // 保存通道的Hashtable
        Hashtable Chs;
        Timer delayTimer;//延时
        bool IsPermitted;
        EStopDelegate eStopDelegate;

        public delegate void EStopDelegate( IntPtr pGlobalVar );

        [DllImport( "NccmdIssuer", EntryPoint = "SetEStopCallback" , CallingConvention = CallingConvention.StdCall , BestFitMapping = false )]
        public static extern void SetEStopCallback( EStopDelegate CallBack , IntPtr chs );

        /// <summary>
        /// ESTOP的回调函数
        /// </summary>
        /// <param name="chs">回调函数的参数</param>
        public static void EstopCallback( IntPtr chs ) {
            
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Channels() {
            // The first tick comes after 60000 ms and then every 60000 ms on a thread-pool thread.
            // This field keeps the Timer referenced; an unreferenced Timer can be collected and
            // stop firing.
            delayTimer = new Timer( OnDelayTimerElapsed, null, 60000, 60000 );
            Chs = new Hashtable();
        }

        /// <summary>
        /// 根据通道名字查询下标
        /// </summary>
        /// <param name="accessor">要处理的通道成员</param>
        /// <param name="index">返回的本地下标</param>
        /// <returns>bool是否迭代到要找的值 - 成功为true</returns>
        private bool GetIndex( MemberAccessor accessor, out int index ) {
            index = 0;

            return true;
        }

        public Channel this[int index] {
            // Yields null rather than throwing when no entry has that index or the stored object
            // is not a Channel.
            get { return Chs[index] as Channel; }
            set {
                Chs[index] = value;
            }
        }
        public int Count {
            get {
                return Chs.Count;
            }
        }

        private void Verify( object sender, EventArgs e ) {
            
        }

        private void OnEventRaised(object sender, EventArgs e) {
            
        }

        private string GetChannelName(MemberAccessor accessor) {
            return null;
        }

        private void OnDelayTimerElapsed( object o ) {
           
        }
    }
}

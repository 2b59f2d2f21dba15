/*
 * Exposes one of three monitor timers, chosen at construction, as a bindable elapsed time in
 * milliseconds. ElapsedTime maps the timer kind to a fixed variable path and reads it through
 * GetPathValue, which looks up and caches one accessor per path. Update raises a change
 * notification so a binding reads the value again.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.Framework;

namespace Diagnosis.Model
{
    public class PlcState : BaseModel
    {
        private const string CriticalElapsedTime  = "Phoenix.G.PLC.Monitor.CriticalElapsedTime" ;
        private const string NormalElapsedTime    = "Phoenix.G.PLC.Monitor.NormalElapsedTime"   ;
        private const string IdleElapsedTime      = "Phoenix.G.PLC.Monitor.IdleElapsedTime"     ;

        private TimerType type;
        public PlcState(TimerType type)
        {
            this.type = type;
        }

        public string Name { get { return type.ToString(); } }

        public double ElapsedTime
        {
            get
            {
                switch (type)
                {
                    case TimerType.Critical:
                        return Convert.ToDouble( GetPathValue(CriticalElapsedTime));
                    case TimerType.Normal:
                        return Convert.ToDouble(GetPathValue(NormalElapsedTime)); 
                    case TimerType.Idle:
                        return Convert.ToDouble(GetPathValue(IdleElapsedTime)); 
                    default:
                        throw new NotSupportedException("未知的定时器数据");
                }
            }
        }

        public string Unit
        {
            get
            {
                return "ms";
            }
        }

        /// <summary>
        /// Only successful lookups are stored, so a failing path is looked up again, and its
        /// message box shown again, on every read.
        /// </summary>
        ConcurrentDictionary<string, MemberAccessor> accessorDic = new ConcurrentDictionary<string, MemberAccessor>();

        object GetPathValue(string path)
        {
            MemberAccessor acc = null;
            if (!accessorDic.TryGetValue(path, out acc))
            {
                acc = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(path);
                if (acc == null)
                {
                    System.Windows.MessageBox.Show("无法获取到寻址(" + path + ")的访问器");
                    return null;
                }
                // If another thread stored this path first, the cached entry is kept and this call
                // still uses the accessor it just fetched.
                accessorDic.TryAdd(path, acc);
            }
            object v = null;
            if (!acc.GetMemberValue(out v))
            {
                System.Windows.MessageBox.Show("无法获取到寻址(" + path + ")的值");
                return null;
            }
            return v;
        }

        public void Update()
        {
            NotifyPropertyChanged("ElapsedTime");
        }
    }
}

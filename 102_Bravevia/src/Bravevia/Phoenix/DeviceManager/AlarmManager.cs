/*
 * Tracks active alarms in a concurrent dictionary keyed by id. In adds an entry and logs StateIn.
 * Out removes an entry and logs StateOut. Release only marks an entry as released. After each of
 * these changes, UpdateCount rescans the dictionary to refresh Count (entries not yet released)
 * and ReleaseCount. The Test properties let configuration call these methods: set the ID, Desc and
 * Flag properties first, then assign true to the matching _En property.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;


using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.DeviceManager
{
    public class AlarmEntity
    {
        public string ID { get; set; }
        public string Desc { get; set; }

        public bool IsReleased { get; set; }//复位状态
    }
    public class AlarmManager
    {
        #region Field
        ConcurrentDictionary<string, AlarmEntity> alarms = new ConcurrentDictionary<string, AlarmEntity>();
        #endregion

        #region Property
        /// <summary>
        /// Returns the live dictionary. Entries added or removed through it do not change Count or
        /// ReleaseCount until the next In, Out or Release recounts.
        /// </summary>
        public ConcurrentDictionary<string, AlarmEntity> Alarms {
            get
            {
                return alarms;
            }
        }
        //触发数量
        public int Count { get; private set; }

        //解除数量
        public int ReleaseCount { get; private set; }
        #endregion

        #region method
        public void In(string flag,string id, string desc)
        {
            // A duplicate id is ignored without a log entry, so a repeated trigger of an active
            // alarm is logged only once.
            if (alarms.ContainsKey(id))
            {
                return;
            }
            alarms.TryAdd(id, new AlarmEntity() {
                ID=id,
                Desc=desc,
                IsReleased=false
            });
            UpdateCount();
            Log.StateIn(flag, id, desc, null);
        }

        public void Out(string flag,string id, string desc)
        {
            if (!alarms.ContainsKey(id))
            {
                return;
            }
            AlarmEntity value = null;
            // The value removed is discarded. Only the arguments passed to Out go to the log, not
            // the stored Desc.
            alarms.TryRemove(id, out value);
            UpdateCount();
            Log.StateOut(flag, id, desc, null);
        }

        public void Release(string id)
        {
            AlarmEntity value;
            if (!alarms.TryGetValue(id, out value))
            {
                return;
            }
            if (value == null)
            {
                return;
            }
            // A released alarm stays in the dictionary until Out removes it. A second Release only
            // recounts.
            value.IsReleased = true;
            UpdateCount();
        }

        void UpdateCount()
        {
            int 触发数 = 0;
            int 复位数 = 0;

            // Every change triggers a full rescan. For example, three entries with one released
            // give Count 2 and ReleaseCount 1.
            foreach (var kv in alarms)
            {
                if (kv.Value.IsReleased)
                {
                    复位数++;
                }
                else
                {
                    触发数++;
                }
            }
            Count = 触发数;
            ReleaseCount = 复位数;
        }
        #endregion

        #region Test  

        /// <summary>
        /// 配置测试
        /// </summary>
        #region In
        public string In_ID { get; set; }
        public string In_Desc { get; set; }
        public string In_Flag { get; set; }
        /// <summary>
        /// Write-only trigger: assigning true calls In with the In_Flag, In_ID and In_Desc set
        /// beforehand. Assigning false does nothing.
        /// </summary>
        public bool In_En {
            set
            {
                if (!value)
                {
                    return;
                }
                In(In_Flag, In_ID, In_Desc);
            }
        }
        #endregion
        #region out
        public string Out_ID { get; set; }
        public string Out_Desc { get; set; }
        public string Out_Flag { get; set; }
        public bool Out_En
        {
            set
            {
                if (!value)
                {
                    return;
                }
                Out(Out_Flag, Out_ID, Out_Desc);
            }
        }
        #endregion
        #region 复位
        public bool Release_En
        {
            set
            {
                if (!value)
                {
                    return;
                }
                // Release uses Out_ID, so Out_ID must be set before assigning true here.
                Release(Out_ID);
            }
        }
        #endregion

        #endregion

    }
}

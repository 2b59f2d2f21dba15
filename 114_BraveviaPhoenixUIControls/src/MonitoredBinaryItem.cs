/*
 * Represents one monitored boolean channel. Its Path is read from a holder variable named by
 * DatePath. Setting Path adds the Phoenix.G. prefix when needed, checks that the target currently
 * reads as a bool, derives a display Name and clears old samples. Sample reads the target through
 * a cached MemberAccessor into a private cache. While subscribed to the major timer, each tick
 * moves the cache into the observable Buffer and raises a Buffer change. A non-bool reading or an
 * invalid path calls ClearPath, which writes an empty string into the holder and reloads it.
 */
using System;
using System.Collections.Generic;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 系统运行信息监测项
    /// </summary>
    public class MonitoredBinaryItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Rename strips Prefix_G before Prefix, so "Phoenix.G.X" becomes "X" rather than "G.X".
        /// </summary>
        private const string Prefix_G = "Phoenix.G.";
        private const string Prefix = "Phoenix.";

        /// <summary>
        /// 此监测项是否添加到系统中
        /// </summary>
        private bool isAdded;

        /// <summary>
        /// 成员读取器
        /// </summary>
        private MemberAccessor accessor;
        /// <summary>
        /// The number 64 is only an initial capacity. The cache holds the samples taken since the
        /// last timer flush.
        /// </summary>
        List<bool> cache = new List<bool>(64);

        /// <summary>
        /// 添加对应定时器
        /// </summary>
        public void AddTimerTick() {
            // The flag keeps the tick handler from being attached twice; RemoveTimerTick clears
            // it.
            if (isAdded)
                return;

            Runtime.Instance.Application.MajorTimer.Tick+=MajorTimerTick;
            isAdded = true;
        }

        /// <summary>
        /// 移除定时器
        /// </summary>
        public void RemoveTimerTick()
        {
            if (!isAdded)
                return;

            Runtime.Instance.Application.MajorTimer.Tick -= MajorTimerTick;
            isAdded = false;
        }

        public MonitoredBinaryItem()
        {
            Buffer = new ObservableCollection<bool>();
        }

        /// <summary>
        /// 主定时器 
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void MajorTimerTick(object o, EventArgs e)
        {
            // An empty cache raises no Buffer notification, so the wave is not redrawn on ticks
            // without new samples.
            if (cache.Count == 0)
                return;
            for (int i = 0; i < cache.Count;i++ )
            {
                Buffer.Add(cache[i]);
            }
            // The cache is emptied after copying. Buffer keeps every sample until Clear is called.
            cache.Clear();
            OnPropertyChanged("Buffer");
        }

        /// <summary>
        /// 名称的值
        /// </summary>
        private string path = string.Empty;

        private string name = "";



        /// <summary>
        /// 重命名
        /// </summary>
        void Rename()
        {
            // For example, "Phoenix.G.Motor.Run" becomes "Motor.Run" and "Phoenix.L.X" becomes
            // "L.X". String.Replace removes every occurrence of the prefix, not just the leading
            // one.
            string newName = Path;
            if (newName.StartsWith(Prefix_G)) {
                newName = newName.Replace(Prefix_G, "");
            }

            if (newName.StartsWith(Prefix)) {
                newName = newName.Replace(Prefix, "");
            }

            Name = newName;
        }

        /// <summary>
        ///实际监测的对象
        /// </summary>
        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                if (value == path)      //当与之前的path相同时，直接返回
                    return;

                string _path = value;   //不相同时，将value赋值给临时变量

                // A blank value is accepted without validation: Name becomes blank and all samples
                // are dropped.
                if (string.IsNullOrWhiteSpace(_path))//如果value为空，则path直接赋值
                {
                    path = _path;
                    Rename();
                    Clear();

                    return;
                }

                // For example, "Motor.Run" is stored as "Phoenix.G.Motor.Run".
                if (!_path.StartsWith("Phoenix"))   //不以Phoenix开头，则加上全局前缀
                    _path = Prefix_G + _path;


               // On an invalid path, ClearPath writes an empty string to the DatePath holder and
               // reloads it, so Path ends up blank through UpdatePath.
               if (!CheckPath(_path)) {
                    LogService.Log.Warning(Localizer.LS("UI.Controls.InvaildMotionerPath", "无效的监测路径。"));

                    ClearPath();
                    return;
                }

                path = _path;
                // The accessor is dropped so that Sample or UpdatePath binds it to the new path.
                accessor = null;
                Rename();
                Clear();

            }
        }

        /// <summary>
        /// 检查待监测的对象的有效性
        /// </summary>
        /// <param name="p">路径</param>
        /// <returns>真假有效性</returns>
        private bool CheckPath(string p) {
            try {
                
                if (string.IsNullOrWhiteSpace(p))
                    return false;

                // A path equal to the current Name is rejected.
                if (string.Equals(p, this.Name))
                    return false;
                object o;
                o = Bravevia.Phoenix.Framework.Phoenix.GetObject(p);  //o通过p获取的值

                if (o == null)//如果为空，则无效
                {
                    return false;
                }

                bool isValid = false;
                // The target is valid only if its ToString parses as a bool, such as "True" or
                // "false".
                if (!bool.TryParse(o.ToString(), out isValid))//如果不是bool类型，则屏蔽掉
                    return false;

               
            }
            catch
            {
                // Any exception while resolving the path counts as invalid.
                return false;
            }

            return true;
        }

      
        /// <summary>
        /// 名称 
        /// </summary>
        public string Name
        {
            get { return name; }
            private set
            {
                if (value == name)
                    return;

                name = value;
                OnPropertyChanged("Name");
            }
        }


        /// <summary>
        /// 缓存
        /// </summary>
        public ObservableCollection<bool> Buffer { get; protected set; }

        /// <summary>
        /// 采样
        /// </summary>
        public void Sample() {

            string p = this.Path;

            if (string.IsNullOrWhiteSpace(p)) //路径为空，则返回
                return;

            // The accessor is resolved once and cached; a path change clears it so it is rebound
            // here or in UpdatePath.
            if (accessor == null)
                accessor = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(p);



            if (accessor == null)
                return;

            object o = null;

            // If reading the member value fails, this tick's sample is skipped without changing
            // the path.
            if (!accessor.GetMemberValue(out o))
                return;
            bool v = false;
            if (bool.TryParse(o.ToString(), out v)) //如果能转为bool,则加到缓存中
            {
                cache.Add(v);
            }
            else {
                // A value that no longer parses as a bool ends monitoring of this channel by
                // clearing its holder.
                ClearPath();//如果不是bool类型，则清空监测
                return;
            }

        }
        /// <summary>
        /// 清除采样 
        /// </summary>
        public void Clear()
        {
            // Both the shown samples and any samples still waiting for the timer are discarded.
            Buffer.Clear();//释放buffer
            cache.Clear();
        }

        /// <summary>
        /// 关联变量路径 
        /// </summary>
        public string DatePath{ get; set;}
        /// <summary>
        /// 更新路径 
        /// </summary>
        public void UpdatePath() {

            // The holder named by DatePath stores the monitored path; a null value leaves the item
            // unchanged.
            object value = Bravevia.Phoenix.Framework.Phoenix.GetObject(this.DatePath);
            if (value == null)
                return;

            string p = value.ToString();
            // If the setter rejects the path, it calls ClearPath, which reloads through this
            // method and leaves Path blank.
            this.Path = p;


            // The normalized path is written back into the holder, so "Motor.Run" is stored there
            // as "Phoenix.G.Motor.Run".
            Bravevia.Phoenix.Framework.Phoenix.SetObject(DatePath, this.Path);
            accessor = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(this.Path);
            
        }

        /// <summary>
        /// 清空路径
        /// </summary>
        public void ClearPath()
        {
            // Writing an empty string into the holder and reloading it clears Path and Name and
            // drops all samples.
            Bravevia.Phoenix.Framework.Phoenix.SetObject(DatePath, "");
             UpdatePath();

        }

        #region INotifyPropertyChanged Members
        /// <summary>
        /// 属性通知
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 属性通知
        /// </summary>
        /// <param name="parameterName"></param>
        protected virtual void OnPropertyChanged(string parameterName)
        {
            if (PropertyChanged != null)
            {
                // Name and Buffer are the properties this item raises changes for.
                PropertyChanged(this, new PropertyChangedEventArgs(parameterName));
            }
        }
        #endregion
    }

}

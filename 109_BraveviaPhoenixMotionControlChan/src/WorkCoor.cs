namespace Bravevia.Phoenix.MotionControl.Channel {
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Dynamic;
    using System.Linq;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.Localization;
    using LuaNet;

    /// <summary>
    /// 工件坐标系对象。
    /// </summary>
    public class WorkCoor : DynamicObject, IComponent, IDisposable, ISerializableObject {
        #region 私有字段

        /// <summary>
        /// 工件坐标系对象是否已经转载通道参数信息。
        /// </summary>
        private bool isInitialized = false;

        /// <summary>
        /// 工件坐标系工作模式。
        /// </summary>
        private string workCoorType = "WC";

        /// <summary>
        /// 工件坐标系对象是否已经被销毁。
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Item的名称。
        /// </summary>
        private string itemName;

        /// <summary>
        /// 自定义工件坐标的标签。
        /// </summary>
        private string customTag;

        /// <summary>
        /// 公共偏置
        /// </summary>
        private double[] publicOffset;

        /// <summary>
        /// 自定义偏置。
        /// </summary>
        private double[] customizeOffset;

        /// <summary>
        /// 预置偏置。
        /// </summary>
        private double[] presetOffset;

        /// <summary>
        /// 偏置差值
        /// </summary>
        private ArrayData<double> offsetDiffer;

        /// <summary>
        /// 基坐标
        /// </summary>
        private double[] baseCoor;

        /// <summary>
        /// 偏差修正
        /// </summary>
        private ArrayData<double> offsetDelta;

        /// <summary>
        /// 公共偏置Ex
        /// </summary>
        private ArrayData<double> publicOffsetEx;

        /// <summary>
        /// 额外的插补偏置。
        /// 插补偏置：工件坐标系最终偏置计算完成后，额外参与工件坐标系插补的偏置。
        /// </summary>
        private List<ICoorOffset> extendOffsets = new List<ICoorOffset>();

        /// <summary>
        /// 公共偏置修改事件。
        /// </summary>
        private EventHandler<WorkCoorTypeEventArgs> workCoorTypeChanged;

        /// <summary>
        /// 对象销毁事件。
        /// </summary>
        private EventHandler disposedHandler;

        /// <summary>
        /// 所属工作环境。
        /// </summary>
        private ISite site;

        #endregion 私有字段

        #region 工件坐标系属性

        /// <summary>
        /// 获取工件坐标系名称。
        /// </summary>
        public string Name {
            get { return itemName; }
            private set { itemName = value; }
        }

        /// <summary>
        /// 获取工件坐标系标签。
        /// </summary>
        public string Tag {
            get { return customTag; }
            private set { customTag = value; }
        }

        /// <summary>
        /// 工件坐标集合。
        /// </summary>
        [SerializableCollection]
        public Dictionary<string, Coor> Coors {
            // The constructor replaces this with an empty dictionary. Coors is therefore non-null
            // after construction, and its entries are looked up by name through the dynamic
            // accessors.
            get;
            private set;
        }

        /// <summary>
        /// 所属工件通道。
        /// </summary>
        public Channel Channel {
            get { return site?.Container as Channel; }
        }

        /// <summary>
        /// 当前工件坐标对象。
        /// </summary>
        [NoCache]
        public Coor Current {
            // Looks up the entry named by WorkCoorType and casts it with "as", so a missing entry
            // or one that is not a Coor yields null instead of throwing.
            get { return this.GetItem(this.WorkCoorType) as Coor; }
        }

        #endregion 工件坐标系属性

        #region 属性

        /// <summary>
        /// 获取当前工件坐标系对象。
        /// </summary>
        [NoCache, Obsolete]
        public Coor CurrentCoor {
            // Kept as an obsolete alias. It always returns the same object as Current, so callers
            // can move to Current without any change in behaviour.
            get { return this.Current; }
        }

        /// <summary>
        /// 清除累计操作。
        /// </summary>
        public int ClearWorkCoor {
            // Write-only trigger: the value is the channel axis whose work position becomes zero; its public
            // offset is cleared and the current system's offset takes the whole distance (then saved).
            set {
                PublicOffsetEx[value] = 0;
                Current.Offset[value] += Current.WorkCoor[value];
                Save = true;
            }
        }

        /// <summary>
        /// 当前工作模式。
        /// </summary>
        [Dyn]
        public string WorkCoorType {
            get {
                return workCoorType;
            }
            set {
                if (value == null || !Coors.ContainsKey(value))
                    return;
                string oldValue = workCoorType;
                workCoorType = value;
                if (oldValue != value)
                    RaiseWorkCoorTypeChanged(oldValue, value);
            }
        }

        #region 工件偏置根属性（重构后开放属性，未来最终整理版）

        /// <summary>
        /// 公共偏置（旧版）。
        /// </summary>
        [Param("Control")]
        public double[] PublicOffset {
            get { return publicOffsetEx.ToArray(); }
            set {
                for (var i = 0; value != null && i < value.Length && i < publicOffsetEx.Length; i++)
                    publicOffsetEx[i] = value[i];
            }
        }

        /// <summary>
        /// 工件坐标的自定义偏置。
        /// </summary>
        public double[] CustomizeOffset {
            get { return customizeOffset; }
            set { customizeOffset = value; }
        }

        /// <summary>
        /// 工件坐标偏置差值。
        /// </summary>
        public double[] OffsetDiffer {
            get {
                return null;
            }
            set {
            }
        }

        /// <summary>
        /// 工件偏置差值。
        /// </summary>
        public ArrayData<double> OffsetDelta {
            get {
                return offsetDelta;
            }
            set {
                offsetDelta = value;
            }
        }

        #endregion 工件偏置根属性

        /// <summary>
        /// 预置偏置。
        /// </summary>
        [Param("Control")]
        public double[] PresetOffset {
            get { return presetOffset; }
            set { presetOffset = value; }
        }

        /// <summary>
        /// 带日志的偏置误差值。
        /// </summary>
        public ArrayData<double> OffsetDeltaWithLog {
            get {
                return null;
            }
            set {
            }
        }

        /// <summary>
        /// 获取偏置误差值。
        /// </summary>
        /// <param name="index"></param>
        private double GetOffsetDelta(int index) {
            return 0;
        }

        /// <summary>
        /// 设置偏置误差值。
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        private bool SetOffsetDelta(int index, double value) {
            return true;
        }

        /// <summary>
        /// 设置指定值坐标偏置误差值。
        /// </summary>
        /// <param name="index">要设置的坐标的索引。</param>
        /// <param name="value">要设置成的指定值。</param>
        private bool SetOffsetDeltaWithLog(int index, double value) {
            return true;
        }

        /// <summary>
        /// 此属性用于更新坐标。
        /// </summary>
        public bool UpdateOffset {
            // Write-only trigger used to refresh the coordinates. Reading it is not possible.
            set {
            }
        }

        /// <summary>
        /// 公共偏置（新版）。
        /// </summary>
        [
        Attr("Check", "{LE = -99999, GE = 99999}"),
        Attr("Format", "%f3"),
        Attr("Name", "${LS:Param.NamePublicOffsetEx, 公共偏置}(${CAN})"),
        Attr("Unit", "mm"),
        Attr("Desc", "${CAN}${LS:Param.DescPublicOffsetEx, 轴的公共偏置。}"),
        Attr("Tag", "Manufacturer,AX")
        ]
        public ArrayData<double> PublicOffsetEx {
            // The Check attribute bounds each element to the range -99999 to 99999. Values are
            // shown with three decimals, in mm.
            get {
                return publicOffsetEx;
            }
            set {
                publicOffsetEx = value;
            }
        }

        /// <summary>
        /// 获取指点的坐标公共偏置。
        /// </summary>
        /// <param name="index">要获取的坐标的索引。</param>
        /// <returns>公共偏置属性。</returns>
        private double GetPublicOffset(int index) {
            return publicOffsetEx[index];
        }

        /// <summary>
        /// 设置指定值坐标偏置公共偏置。
        /// </summary>
        /// <param name="index">要设置的坐标的索引。</param>
        /// <param name="value">要设置成的指定值。</param>
        private bool SetPublicOffsetWithLog(int index, double value) {
            return true;
        }

        /// <summary>
        /// 插补偏置集合。
        /// </summary>
        public List<ICoorOffset> CoorOffsetList {
            get { return extendOffsets; }
            set { extendOffsets = value; }
        }

        /// <summary>
        /// The whole offset of an axis in a system: public + customized + the system's offset and delta + every
        /// interpolation offset (those added, and the channel's offset components such as its tools).
        /// </summary>
        internal double GetOffset(Coor coor, int index) {
            var extends = extendOffsets.Union(Channel?.Components.OfType<ICoorOffset>() ?? Enumerable.Empty<ICoorOffset>());
            return GetPublicOffset(index) + customizeOffset[index] + coor.Offset[index] + coor.OffsetDelta[index] + extends.Sum(o => o.GetOffset(index));
        }

        #endregion 属性

        /// <summary>
        /// 实例化工件坐标系对象。
        /// </summary>
        /// <param name="name">工件坐标系名称。</param>
        /// <param name="tag">工件坐标系标签。</param>
        public WorkCoor(string name, string tag = "") {
            // Name and Tag go through their private setters. The tag defaults to an empty string
            // when the caller passes none.
            this.Name = name;
            this.Tag = tag;
            this.Coors = new Dictionary<string, Coor>();
            // OffsetDelta is assigned here and again inside the block below. Each assignment
            // creates a new 25-element ArrayData, so the object left after construction is the
            // second one.
            this.OffsetDelta = new ArrayData<double>(25);
            // Written to the field directly, so any logic in the PublicOffsetEx setter does not
            // run during construction.
            this.publicOffsetEx = new ArrayData<double>(25);

            {
                #region 工件偏置根属性的初始化（重构后开放属性，未来最终整理版）

                /// <summary>
                /// 工件偏置 = 公共偏置 + (自定义偏置 + 坐标系偏置) (修改坐标系偏置，那么坐标系偏置 + 自定义偏置 = 工件偏置)
                /// </summary>
                this.PublicOffset = new double[25];

                /// <summary>
                /// 工件坐标的自定义偏置。
                /// </summary>
                this.CustomizeOffset = new double[25];

                /// <summary>
                /// 工件坐标偏置差值。
                /// </summary>
                this.OffsetDiffer = new double[25];

                /// <summary>
                /// 初始化工件坐标偏置。
                /// </summary>
                this.OffsetDelta = new ArrayData<double>(25);

                #endregion 工件偏置根属性

                /// <summary>
                /// 预置偏置。
                /// </summary>
                this.PresetOffset = new double[25];
            }
        }

        /// <summary>
        /// 初始化工件坐标系对象。
        /// </summary>
        /// <param name="lua">工件坐标系对象对应的Lua脚本环境。</param>
        /// <param name="path">工件坐标系对象对应的参数文件名称。</param>
        /// <returns>是否转载正确。</returns>
        public bool Initialization(NLua lua, string path) {
            // <path> = { Coors = "G54,G55,...", Current = "G54" }; the path also names the parameter file.
            Name = path;
            foreach (var name in Convert.ToString(lua?[path + ".Coors"] ?? "G54,G55,G56,G57,G58,G59").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                this[name] = new Coor();
            workCoorType = lua?[path + ".Current"] as string ?? (Coors.ContainsKey(workCoorType) ? workCoorType : Coors.Keys.FirstOrDefault());
            Load = true;
            isInitialized = true;
            return true;
        }

        /// <summary>
        /// 添加额外的插补偏置。
        /// </summary>
        /// <param name="extend">抽象的额外插补偏置。</param>
        public void AddExtendOffset(ICoorOffset extend) {
            extendOffsets.Add(extend);
        }

        /// <summary>
        /// 移除额外的插补偏置。
        /// </summary>
        /// <param name="extend">要移除的额外插补偏置。</param>
        public void RemoveExtendOffset(ICoorOffset extend) {
            extendOffsets.Remove(extend);
        }

        /// <summary>
        /// 工件坐标系工作模式修改触发的事件。
        /// </summary>
        public event EventHandler<WorkCoorTypeEventArgs> WorkCoorTypeChanged {
            add { workCoorTypeChanged += value; }
            remove { workCoorTypeChanged -= value; }
        }

        /// <summary>
        /// 激活修改工件坐标系模式的事件。
        /// </summary>
        /// <param name="oldValue">修改前的工件坐标系模式。</param>
        /// <param name="newValue">修改后的工件坐标系模式。</param>
        private void RaiseWorkCoorTypeChanged(string oldValue, string newValue) {
            workCoorTypeChanged?.Invoke(this, new WorkCoorTypeEventArgs { OldValue = oldValue, NewValue = newValue });
        }

        #region IDisposable的例行实现

        /// <summary>
        /// 对象释放操作。
        /// </summary>
        /// <param name="disposing">是否释放托管资源。</param>
        protected virtual void Dispose(bool disposing) {
            if (disposed)
                return;
            disposed = true;
            if (disposing)
                disposedHandler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// 释放工件坐标系对象。
        /// </summary>
        public void Dispose() {
            Dispose(true);
        }

        #endregion IDisposable的例行实现

        #region 动态成员访问

        /// <summary>
        /// 获取指定名称的成员。
        /// </summary>
        /// <param name="name">成员名称。</param>
        /// <returns>成员对象。</returns>
        private object GetItem(string name) {
            // Both Current and the indexer resolve names here. The key is the current working mode
            // string, for example the default "WC".
            Coor coor;
            return name != null && Coors.TryGetValue(name, out coor) ? coor : null;
        }

        /// <summary>
        /// 设置指定名称的成员。
        /// </summary>
        /// <param name="name">成员名称。</param>
        /// <param name="value">要设置的值。</param>
        private void SetItem(string name, object value) {
            var coor = (Coor)value;
            coor.Site = this;
            Coors[name] = coor;
        }

        /// <summary>
        /// 按名称访问成员。
        /// </summary>
        /// <param name="name">成员名称。</param>
        public object this[string name] {
            get { return GetItem(name); }
            set { SetItem(name, value); }
        }

        /// <summary>
        /// 获取动态成员。
        /// </summary>
        /// <param name="binder">成员绑定信息。</param>
        /// <param name="result">获取到的成员值。</param>
        /// <returns>是否获取成功。</returns>
        public override bool TryGetMember(GetMemberBinder binder, out object result) {
            // Returns true on every call, so dynamic member reads on this object never fail
            // binding. An unknown member simply yields null.
            result = GetItem(binder.Name);
            return true;
        }

        /// <summary>
        /// 设置动态成员。
        /// </summary>
        /// <param name="binder">成员绑定信息。</param>
        /// <param name="value">要设置的值。</param>
        /// <returns>是否设置成功。</returns>
        public override bool TrySetMember(SetMemberBinder binder, object value) {
            // Returns true on every call, so dynamic member writes are always accepted by the
            // binder.
            SetItem(binder.Name, value);
            return true;
        }

        #endregion 动态成员访问

        #region 序列化与组件

        /// <summary>
        /// 加载工件坐标系数据。
        /// </summary>
        public virtual bool Load {
            // Write-only trigger: assigning any value requests a load, and the assigned value
            // itself is not stored. The systems' offsets come back by their names.
            set {
                var data = PresistenceService.Load(this);
                SerializationContext.GetContext(this).Deserialize(data);
                List<SerializationData> items;
                if (data.Collections.TryGetValue("Coors", out items))
                    foreach (var item in items.Where(i => i.Values.ContainsKey("Name") && Coors.ContainsKey(i.Values["Name"])))
                        SerializationContext.GetContext(Coors[item.Values["Name"]]).Deserialize(item);
            }
        }

        /// <summary>
        /// 保存工件坐标系数据。
        /// </summary>
        public virtual bool Save {
            // Write-only trigger: assigning any value requests a save.
            set {
                var data = SerializationContext.GetContext(this).Serialize();
                data.Collections["Coors"] = Coors.Select(pair => {
                    var item = SerializationContext.GetContext(pair.Value).Serialize();
                    item.Values["Name"] = pair.Key;
                    return item;
                }).ToList();
                PresistenceService.Save(this, data);
            }
        }

        /// <summary>
        /// 对象销毁事件。
        /// </summary>
        public event EventHandler Disposed {
            add { disposedHandler += value; }
            remove { disposedHandler -= value; }
        }

        /// <summary>
        /// 所属工作环境。
        /// </summary>
        public ISite Site {
            get { return site; }
            set { site = value; }
        }

        #endregion 序列化与组件
    }
}

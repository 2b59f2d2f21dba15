/*
 * Holds lubrication settings and travel bookkeeping for one axis. Start and end points in mm are
 * exposed as Control parameters with change notification, beside accumulated travel marked as a
 * dynamic value, a previous coordinate and a need-lube flag. Construction zeroes the numbers and
 * registers the object with the dynamic data manager under its Name, unless that name is
 * "TempLube". Load and Save are write-only properties whose setters run persistence through the
 * object's serialization context.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Channel;

namespace Bravevia.Wood.UI.Controls
{
    public class LubeAxis : ObservableObject, ISerializableObject
    {
        /// <summary>
        /// 初始走刀累计行程
        /// </summary>
        [DynAttribute]
        public double RunDistances { get; set; }

        /// <summary>
        /// 自动润滑轴
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 润滑起始点
        /// </summary>
        private double startPoint;

        [ParamAttribute("Control")]
        [AttrAttribute("Desc", "${LS:Param.DescLubeStartPoint, 润滑起点}")]
        [AttrAttribute("Unit",  "mm")]
        [AttrAttribute("Format", "%f3")]
        [AttrAttribute("Check", "{ LE = -99999, GE = 99999}")]
        public double StartPoint
        {
            get { return this.startPoint; }
            set
            {
                // PropertyChanged fires only on a real change, so assigning the current value
                // stays silent; the constructor's zero assignment therefore notifies nobody.
                if(this.startPoint != value)
                {
                    this.startPoint = value;
                    this.OnPropertyChanged("StartPoint");
                }
            }

        }

        /// <summary>
        /// 润滑终止点
        /// </summary>
        private double endPoint;

        [ParamAttribute("Control")]
        [AttrAttribute("Desc", "${LS:Param.DescLubeEndPoint, 润滑终点}")]
        [AttrAttribute("Unit",  "mm")]
        [AttrAttribute("Format", "%f3")]
        [AttrAttribute("Check", "{ LE = -99999, GE = 99999}")]
        public double EndPoint
        {
            get { return this.endPoint; }
            set
            {
                // Same rule as StartPoint: notify only when the stored value differs.
                if(this.endPoint != value)
                {
                    this.endPoint = value;
                    this.OnPropertyChanged("EndPoint");
                }
            }

        }

        /// <summary>
        /// 操作之前的润滑轴大坐标
        /// <remarks>用于自动润滑时计算</remarks>
        /// </summary>
        public double PreCoordinate { get; set; }

        /// <summary>
        /// 是否需要润滑
        /// </summary>
        public bool IsNeedLube { get; set; }

        /// <summary>
        /// The assigned value is ignored; assigning either true or false reloads this object's
        /// stored data into it.
        /// </summary>
        public bool Load
        {
            set
            {
                var sc = SerializationContext.GetContext(this);
                sc.Deserialize(PresistenceService.Load(this));
            }
        }

        /// <summary>
        /// The assigned value is ignored; any assignment writes this object's current serialized
        /// state to storage.
        /// </summary>
        public bool Save
        {
            set
            {
                var sc = SerializationContext.GetContext(this);
                PresistenceService.Save(this, sc.Serialize());
            }
        }

        /// <summary>
        /// 自动润滑轴名称（主轴，插刀轴，铣刀，X轴等）
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary> 
        public LubeAxis(string name)
        {
            this.IsNeedLube = false;
            this.RunDistances = 0;
            this.StartPoint = 0;
            this.EndPoint = 0;
            this.PreCoordinate = 0;
            this.Name = name;
            // Called last so that Name is already set when it is used as the registration key.
            RegisteDyn();
        }

        /// <summary>
        /// 注册轴累计行程变量
        /// </summary>
        private void RegisteDyn()
        {
            // An axis named "TempLube" is never registered.
            if (this.Name != "TempLube")
            {
                DataManager.DynManager.RegisteDynInstance(Name, this);
            }
        }
    }
}

/*
 * Holds the aging parameters of one axis: enable and activation flags, a start and end position,
 * and for each of three stages a speed, a target count and a current count, plus a delay between
 * direction changes. Setting any current count or the delay raises AgingDataChanged with the axis
 * Index, so listeners can tell which axis changed. Other setters raise nothing. Load and Save
 * persist the whole object through SerializationContext and PresistenceService.
 */
using System;
using System.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Wood.UI.Controls.MachineAging.HistoryPage;

namespace Bravevia.Wood.UI.Controls.MachineAging
{
    public class MachineAgingAxis : ISerializableObject
    {
        /// <summary>
        /// Passed as the payload of AgingDataChanged. Its setter is public, so changing it changes
        /// which axis later events name.
        /// </summary>
        public int Index { get;  set; }

        [Param("Control")]
        public bool IsEnabled { get; set; }

        [Param("Control")]
        public bool IsActivated { get; set; }

        /// <summary>
        ///  起始位置
        /// </summary>
        [Param("Control")]
        public double StartPosition { get; set; }

        /// <summary>
        ///  终止位置
        /// </summary>
        [Param("Control")]
        public double EndPosition { get; set; }

        /// <summary>
        /// 第一阶段老化速度
        /// </summary>
        [Param("Control")]
        public double Stage1Speed { get; set; } = 5000;

        /// <summary>
        /// 第一阶段往返次数
        /// </summary>
        [Param("Control")]
        public int Stage1Counts { get; set; } = 100;

        /// <summary>
        /// Backing field so the setter below can notify listeners.
        /// </summary>
        private int stage1CurrentCounts;
        /// <summary>
        /// 第一阶段当前往返次数
        /// </summary>
        [Param("Control")]
        public int Stage1CurrentCounts { get => stage1CurrentCounts;
            // Raises AgingDataChanged on every assignment, even when the value is unchanged.
            set
            {
                this.stage1CurrentCounts = value;
                this.AgingDataChanged?.Invoke(this.Index); ;
            } }

        /// <summary>
        /// 第二阶段老化速度
        /// </summary>
        [Param("Control")]
        public double Stage2Speed { get; set; } = 5000;

        /// <summary>
        /// 第二阶段运动次数
        /// </summary>
        [Param("Control")]
        public int Stage2Counts { get; set; } = 100;

        private int stage2CurrentCounts;
        /// <summary>
        /// 第二阶段当前运动次数
        /// </summary>
        [Param("Control")]
        public int Stage2CurrentCounts
        {
            get => stage2CurrentCounts;
            set
            {
                this.stage2CurrentCounts = value;
                this.AgingDataChanged?.Invoke(this.Index); ;
            }
        }

        /// <summary>
        /// 第三阶段老化速度
        /// </summary>
        [Param("Control")]
        public double Stage3Speed { get; set; } = 5000;

        /// <summary>
        /// 第三阶段往返次数
        /// </summary>
        [Param("Control")]
        public int Stage3Counts { get; set; } = 100;

        private int stage3CurrentCounts;
        /// <summary>
        /// 第三阶段当前往返次数
        /// </summary>
        [Param("Control")]
        public int Stage3CurrentCounts
        {
            get => stage3CurrentCounts;
            set
            {
                this.stage3CurrentCounts = value;
                this.AgingDataChanged?.Invoke(this.Index); ;
            }
        }

        /// <summary>
        /// 当前老化阶段
        /// </summary>
        [Param("Control")]
        public int CurrentStage { get; set; } = 1;

        /// <summary>
        /// Like the current counts, this raises AgingDataChanged on every assignment.
        /// </summary>
        private int changeMoveDirectionDelay;
        /// <summary>
        /// 往返间延时
        /// </summary>
        [Param("Control")]
        public int ChangeMoveDirectionDelay { get=> changeMoveDirectionDelay;
            set {
                this.changeMoveDirectionDelay = value;
                this.AgingDataChanged?.Invoke(this.Index); ;
            }
        }

        public string Name { get; private set; }

        /// <summary>
        /// Carries only the axis Index. Handlers must read the properties themselves to learn what
        /// changed.
        /// </summary>
        public event Action<int> AgingDataChanged;

        /// <summary>
        /// Write-only trigger. Assigning true deserializes the stored data for this axis into it;
        /// assigning false does nothing.
        /// </summary>
        public virtual bool Load
        {
            set
            {
                if (value)
                {
                    SerializationContext con = SerializationContext.GetContext(this);
                    con.Deserialize(PresistenceService.Load(this));
                }
            }
        }

        /// <summary>
        /// Write-only trigger. Assigning true serializes this axis and hands the result to
        /// PresistenceService.
        /// </summary>
        public virtual bool Save
        {
            set
            {
                if (value)
                {
                    SerializationContext con = SerializationContext.GetContext(this);
                    PresistenceService.Save(this, con.Serialize());
                }
            }
        }

       

       

        /// <summary>
        /// Name and index are fixed here. Every other property keeps its default (stage speeds
        /// 5000, counts 100, CurrentStage 1) until Load is assigned true.
        /// </summary>
        public MachineAgingAxis(string name,int index)
        {
            this.Name = name;
            this.Index = index;
        }


       
    }
}

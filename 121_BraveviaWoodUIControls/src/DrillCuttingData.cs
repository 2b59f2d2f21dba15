/*
 * Holds the values of one drill point: its ID, X and Y work coordinates, drill and transition
 * speeds, and tool number. Each property raises PropertyChanged by name when set, so bound views
 * refresh. The editable values carry Attr metadata giving a ${LS:...} name and description, a
 * unit, and a Check string. The setters themselves apply no range checks and store any value.
 */
using System.Windows.Media.Media3D;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Wood.UI.Controls
{
    public class DrillCuttingData : ObservableObject
    {
        /// <summary>
        /// ID is the 1-based number shown for a point. It is not one of the attributed values, and
        /// DrillCuttingModel never copies it between its editing buffer and the list items.
        /// </summary>
        public int ID
        {
            get => iD;
            set
            {
                iD = value;
                OnPropertyChanged("ID");
            }
        }

        /// <summary>
        /// DrillCuttingModel gives each new point one more than the highest existing ID and
        /// renumbers the points after a deletion.
        /// </summary>
        private int iD = 1;

        [Attr("Name", "${LS:Param.WorkCoorX, 工件坐标(X)}")]
        [Attr("Desc", "${LS:Param.WorkCoorX_Desc, X轴工件坐标。}")]
        [Attr("Unit", "mm")]
        [Attr("Check", "{ LE = -99999, GE = 99999 }")]
        public double WorkCoorX
        {
            get => workCoorX;
            set
            {
                workCoorX = value;
                OnPropertyChanged("WorkCoorX");
            }
        }

        private double workCoorX = 0;
        [Attr("Name", "${LS:Param.WorkCoorY, 工件坐标(Y)}")]
        [Attr("Desc", "${LS:Param.WorkCoorY_Desc, Y轴工件坐标。}")]
        [Attr("Unit", "mm")]
        [Attr("Check", "{ LE = -99999, GE = 99999 }")]
        public double WorkCoorY
        {
            get => workCoorY;
            set
            {
                workCoorY = value;
                OnPropertyChanged("WorkCoorY");
            }
        }

        private double workCoorY = 0;

        [Attr("Name", "${LS:Param.DrillSpeed, 钻孔速度}")]
        [Attr("Desc", "${LS:Param.DrillSpeed_Desc, 钻孔速度。}")]
        [Attr("Unit", "mm/min")]
        [Attr("Check", "{ LE = 0.1, GE = 99999 }")]
        public double DrillSpeed
        {
            get => drillSpeed;
            set
            {
                drillSpeed = value;
                OnPropertyChanged("DrillSpeed");
            }
        }

        /// <summary>
        /// A new point starts at 1000 mm/min for both speeds, tool 1 and coordinates 0, and
        /// DrillCuttingModel's editing buffer starts with these same defaults.
        /// </summary>
        private double drillSpeed = 1000;

        [Attr("Name", "${LS:Param.TransitionSpeed, 过渡速度}")]
        [Attr("Desc", "${LS:Param.TransitionSpeed_Desc, 过渡速度。}")]
        [Attr("Unit", "mm/min")]
        [Attr("Check", "{ LE = 0.1, GE = 99999 }")]
        public double TransitionSpeed
        {
            get => transitionSpeed;
            set
            {
                transitionSpeed = value;
                OnPropertyChanged("TransitionSpeed");
            }
        }

        private double transitionSpeed = 1000;

        [Attr("Name", "${LS:Param.DrillToolIndex, 钻孔刀具号}")]
        [Attr("Desc", "${LS:Param.DrillToolIndex_Desc, 钻孔刀具号。}")]
        [Attr("Unit", "mm/min")]
        [Attr("Check", "{ LE = 1, GE = 100 }")]
        public int DrillToolIndex
        {
            get => drillToolIndex;
            set
            {
                drillToolIndex = value;
                OnPropertyChanged("DrillToolIndex");
            }
        }

        private int drillToolIndex = 1;

        public DrillCuttingData()
        {

        }
    }
}

/*
 * Holds the wiring diagram document loaded from a JSON file beside the executing assembly: a list
 * of image files, each with point groups and points, plus shared font and image path settings.
 * FromJson reads and sorts the files and links every point back to its file, which each point
 * needs to find its group. A JSON snapshot taken at load and save is compared with fresh
 * serialization to tell whether the data changed. Draw reloads a file's image from disk and, for
 * each valid point, draws a line and its description rotated by the group angle, using offsets
 * derived from the group's lengths.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;

namespace NcConfig.WiringDiagramNameSpace
{
    public class FileData
    {
        public string FileName
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Not stored in JSON; it stays null until Draw loads it from disk.
        /// </summary>
        [JsonIgnore]
        public Image Image
        {
            get;
            set;
        }

        public ObservableCollection<PointGroup> PointGroups
        {
            get;
            set;
        } = new ObservableCollection<PointGroup>();

        public ObservableCollection<PointInfo> PointInfos
        {
            get;
            set;
        } = new ObservableCollection<PointInfo>();

        public void Draw(WiringDiagramData data)
        {
            Image oldImage = this.Image;
            // The image path is the assembly folder combined with Imgpath, with FileName appended
            // without a separator, so Imgpath must end with one; the previous image is disposed
            // only after the new one has loaded.
            this.Image = Image.FromFile(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), data.Imgpath) + FileName);
            oldImage?.Dispose();

            using (Graphics g = Graphics.FromImage(this.Image))
            {
                //文字上面的線變淡
                double vTransparency = 0.8;
                //文字變淡
                double fontTransparency = 0.98;

                //格子色
                SolidBrush verticalBrush = new SolidBrush(Color.FromArgb((int)(vTransparency * 255), Color.Black));
                Brush fontBrush = new SolidBrush(Color.FromArgb((int)(fontTransparency * 255), Color.Black));

                //畫垂直線
                Pen verticalPen = new Pen(verticalBrush, 2);
                Font font = new Font(data.FontFamily, data.FontSize, FontStyle.Bold);

                //清除旋轉
                g.ResetTransform();

                // Points for which IsInvaild is true are skipped, such as those with no
                // description or address or with CenterPoint at (0, 0).
                foreach (var item in this.PointInfos.Where(x => !x.IsInvaild))
                {
                    // Moves the origin to the point's TransformPoint and rotates by the negated
                    // group angle, so the line and text below are drawn along the local x axis
                    // from that origin.
                    g.TranslateTransform((float)item.TransformPoint.X, (float)item.TransformPoint.Y);
                    g.RotateTransform(-item.PointGroup.Angle);
                    g.DrawLine(verticalPen, item.LineStartPoint.X, item.LineStartPoint.Y, item.LineEndPoint.X, item.LineEndPoint.Y);

                    // Subtracting half the font height centres the text vertically on the line's
                    // axis.
                    g.DrawString($"{item.Desc}", font, fontBrush, item.FontStartPoint.X, item.FontStartPoint.Y - font.Height / 2);

                    // Without this reset, each item's translation and rotation would add onto the
                    // previous item's.
                    g.ResetTransform();
                }
            }
        }
    }

    public class WiringDiagramData
    {
        /// <summary>
        /// Index into FileDatas used by Current; it is serialized with the data and not
        /// range-checked, so an out-of-range value throws when Current is read.
        /// </summary>
        public int CurrentIndex = 0;

        public List<FileData> FileDatas
        {
            get;
            set;
        }

        public bool OpenDesign
        {
            get;
            set;
        }

        public string ImageFormat
        {
            get;
            set;
        }

        public string Imgpath
        {
            get;
            set;
        }

        public int FontSize
        {
            get;
            set;
        }

        public string FontFamily
        {
            get;
            set;
        }

        [JsonIgnore]
        public FileData Current
        {
            get
            {
                return this.FileDatas[this.CurrentIndex];
            }
        }

        /// <summary>
        /// Serialized snapshot taken at load and after Save; IsModified compares fresh output
        /// against it.
        /// </summary>
        [JsonIgnore]
        string JsonData { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }


        public static WiringDiagramData FromJson()
        {
            var data = JsonConvert.DeserializeObject<WiringDiagramData>(File.ReadAllText(GetFileDataInfoPath()));
            //圖片連結至模組 底下的點位
            data.FileDatas.Sort((a, b) => a.Name.CompareTo(b.Name));
            // Each point needs its FileData set before its PointGroup can be resolved.
            data.FileDatas.ForEach(f => f.PointInfos.ToList().ForEach(p => p.FileData = f));
            data.JsonData = data.ToJson();
            return data;
        }

        static string GetFileDataInfoPath()
        {
            return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\WiringDiagramData.json";
        }

        public void Save()
        {
            string jsonData = this.ToJson();
            File.WriteAllText(GetFileDataInfoPath(), jsonData);
            this.JsonData = jsonData;
        }

        [JsonIgnore]
        public bool IsModified
        {
            get
            {
                // Any change that shows in the serialized output, including CurrentIndex, counts
                // as a modification; changes to JsonIgnore properties do not.
                return JsonData != this.ToJson();
            }
        }
    }

    public class PointGroup
    {
        public int ID
        {
            get;
            set;
        }

        public int Y
        {
            get;
            set;
        }

        /// <summary>
        /// These defaults apply when JSON omits the values; with them, a point at 45 degrees gets a
        /// line about 70 pixels long, starting 80 pixels from its CenterPoint.
        /// </summary>
        public int XLength
        {
            get;
            set;
        } = 20;

        public float Angle
        {
            get;
            set;
        } = 45;

        public int FontStartYLength
        {
            get;
            set;
        } = 10;

        public int LineYLength
        {
            get;
            set;
        } = 50;

        public int LineStartYLength
        {
            get;
            set;
        } = 80;
    }

    public class PointInfo
    {
        private PointGroup pointGroup;

        public PointInfo(string address, string desc, int x, int y)
        {
            this.PhysicalAddress = address;
            this.Desc = desc;
            this.CenterPoint = new Point(x, y);
        }

        public PointInfo(int x, int y)
        {
            this.CenterPoint = new Point(x, y);
        }

        public PointInfo()
        {
        }

        public string InputAddress
        {
            get;
            set;
        }

        [JsonIgnore]
        public string LogicAddress
        {
            get;
            set;
        }

        /// <summary>
        /// 控制卡位置
        /// </summary>
        [JsonIgnore]
        public string PhysicalAddress
        {
            get;
            set;
        }

        [JsonIgnore]
        public string Desc
        {
            get;
            set;
        }

        [JsonIgnore]
        public PortType PortType
        {
            get;
            set;
        }

        /// <summary>
        /// 圖片位置
        /// </summary>
        public Point CenterPoint
        {
            get;
            set;
        }

        /// <summary>
        /// Folds the group angle into the 0 to 90 degree range and returns the x distance length /
        /// sin(angle) on the rotated axis; exactly 0, 90, 180 or 270 degrees, or angles outside 0
        /// to 360, use 30 degrees. Example: 135 folds to 45, and length 50 gives 50 / 0.7071 =
        /// 70.7, truncated to 70.
        /// </summary>
        public Point GetPointByLength(Point startPoint, int length)
        {
            float angle = 30;
            if (0 < this.PointGroup.Angle && this.PointGroup.Angle < 90)
            {
                angle = this.PointGroup.Angle;
            }
            else if (90 < this.PointGroup.Angle && this.PointGroup.Angle < 180)
            {
                angle = 180 - this.PointGroup.Angle;
            }
            else if (180 < this.PointGroup.Angle && this.PointGroup.Angle < 270)
            {
                angle = this.PointGroup.Angle - 180;
            }
            else if (270 < this.PointGroup.Angle && this.PointGroup.Angle < 360)
            {
                angle = 360 - this.PointGroup.Angle;
            }
            double radian = angle * Math.PI / 180;
            int x = (int)(length / Math.Sin(radian));
            return new Point(x, 0);
        }

        public int PointGroupID
        {
            get;
            set;
        }

        [JsonIgnore]
        public Point TransformPoint
        {
            get
            {
                // Angles under 180 place the drawing origin LineStartYLength above CenterPoint,
                // and the rest place it below; with CenterPoint (100, 200), the default
                // LineStartYLength of 80 and angle 45, the origin is (100, 120).
                return new Point(this.CenterPoint.X, this.CenterPoint.Y + (this.PointGroup.Angle < 180 ? -this.PointGroup.LineStartYLength : this.PointGroup.LineStartYLength));
            }
        }

        [JsonIgnore]
        public Point LineStartPoint
        {
            get
            {
                // The line always begins at the origin that Draw translated to.
                return new Point(0, 0);
            }
        }

        [JsonIgnore]
        public Point LineEndPoint
        {
            get
            {
                return this.GetPointByLength(this.CenterPoint, this.PointGroup.LineYLength);
            }
        }

        [JsonIgnore]
        public Point FontStartPoint
        {
            get
            {
                // The text starts FontStartYLength beyond the line end; with default values, 60 /
                // sin 45° = 84.8, so x is 84, compared with a line end at 70.
                return this.GetPointByLength(this.CenterPoint, this.PointGroup.LineYLength + this.PointGroup.FontStartYLength);
            }
        }

        [JsonIgnore]
        public PointGroup PointGroup
        {
            get
            {
                // The group is resolved once and cached, so later changes to PointGroupID or to
                // the file's groups are not picked up; the lookup needs FileData set, as FromJson
                // does.
                if (pointGroup == null)
                {
                    pointGroup = this.FileData.PointGroups.FirstOrDefault(x => x.ID == this.PointGroupID);
                    if (pointGroup == null)
                    {
                        // An unmatched ID falls back to the file's first group; First throws if
                        // the file has no groups.
                        pointGroup = this.FileData.PointGroups.First();
                    }
                }
                return pointGroup;
            }
        }

        [JsonIgnore]
        public bool IsInvaild
        {
            get
            {
                // Desc and PhysicalAddress are not stored in JSON, so loaded points stay invalid
                // until they are filled in; CenterPoint.IsEmpty is true at (0, 0), so a point at
                // the image origin is also invalid.
                return string.IsNullOrWhiteSpace(this.Desc) || string.IsNullOrWhiteSpace(this.PhysicalAddress) || this.PointGroup == null || this.CenterPoint.IsEmpty;
            }
        }

        [JsonIgnore]
        public FileData FileData
        {
            get;
            set;
        }
    }
}

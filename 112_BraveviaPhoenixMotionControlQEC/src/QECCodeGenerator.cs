/*
 * Writes motion-parser command scripts that trace circles on one horizontal and one vertical axis
 * around a start point, keying every command with the axis numbers in HorizontalAxisIndex and
 * VerticalAxisIndex. GenrateCircleCode moves to the centre, runs a half arc of radius r/2 out to
 * (h+r, v), eight counter-clockwise quarter arcs forming two laps of radius r, and a half arc
 * back, logging targets and arc centres. GenrateFrameCode emits the same shape with one lap, a
 * settings command first, no FRP flag and no log.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Bravevia.Phoenix.MotionControl.QEC
{
    public class QECCodeGenerator
    {
        private const int MAX_STRLEN = 260;       // 260 characters

        /// <summary>
        /// Both numbers are read during each Genrate call, so changing them affects only scripts
        /// built afterwards.
        /// </summary>
        internal int HorizontalAxisIndex = 0;   // 水平轴轴号
        internal int VerticalAxisIndex = 1;   // 垂直轴轴号
        private StringBuilder sb = new StringBuilder();

        public QECCodeGenerator()
        {
        }

        /// <summary>
        /// Returns false, leaving studyCode and logData as they were, when radius or speed is at
        /// most 1e-9. Otherwise logData, which must not be null, is cleared and gets 13 rows for 11
        /// commands, each half arc logging its midpoint and its end; a row is target H, V, Z then
        /// arc centre H, V, Z, with Z always 0. Example: radius 10 at (0,0) gives arcs to (10,0)
        /// with R=5, then (0,10), (-10,0), (0,-10), (10,0) twice, then (0,0) with R=5.
        /// </summary>
        public bool GenrateCircleCode(double radius, double speed, Point2D startPosition, ref string studyCode, List<double[]> logData)
        {
            if ((radius <= 1.0e-9) || (speed <= 1.0e-9))
            {
                return false;
            }

            double hPos = startPosition.Abscissa;
            double vPos = startPosition.Ordinate;
            double zPos = 0;

            logData.Clear();
            StringBuilder sb = new StringBuilder();
            // Each command opens with the two characters backslash and n, not a line break;
            // doubled braces print literal braces, and string.Format uses the current culture for
            // the decimal separator.
            sb.Append(string.Format("\\n%%Parser.MoveTo{{[{0}] = {2}, [{1}] = {3},}};",
                            HorizontalAxisIndex, VerticalAxisIndex, hPos, vPos));
            logData.Add(new double[] { hPos, vPos, zPos, hPos, vPos, zPos });

            // the first arc begin to study
            sb.Append(string.Format("\\n%%Parser.CcwTo{{[{0}] = {1}, [{2}] = {3},R = {4}, FF = {5}, FRP = true}};",
                                    HorizontalAxisIndex, hPos + radius, VerticalAxisIndex, vPos, radius / 2, speed));
            // This arc runs counter-clockwise around (h+r/2, v), so its logged midpoint lies below
            // that centre at v-r/2.
            logData.Add(new double[] { hPos + radius / 2, vPos - radius / 2, zPos, hPos + radius / 2, vPos, zPos });
            logData.Add(new double[] { hPos + radius, vPos, zPos, hPos + radius / 2, vPos, zPos });

            double sign1 = -1;                //  第一个值
            double sign2 = 1;                //  垂直轴切换方位
            // Odd passes move vertically via sign2 (top, then bottom), even passes horizontally
            // via sign1 (left, then right), giving top, left, bottom, right in passes 1-4 and
            // again in passes 5-8.
            for (int i = 1; i <= 8; ++i)
            {
                if (i % 2 == 1)
                {
                    sb.Append(string.Format("\\n%%Parser.CcwTo {{[{0}] = {1}, [{2}] = {3}, R = {4}, FF = {5},  FRP = true}};", 
                                            HorizontalAxisIndex, hPos, 
                                            VerticalAxisIndex, vPos + radius * sign2, 
                                            radius, speed));
                    logData.Add(new double[] { hPos, vPos + radius * sign2, zPos, hPos, vPos, zPos });
                    sign2 *= -1;
                }
                else
                {
                    sb.Append(string.Format("\\n%%Parser.CcwTo {{[{0}] = {1}, [{2}] = {3}, R = {4}, FF = {5},  FRP = true}};", 
                                            HorizontalAxisIndex, hPos + radius * sign1, 
                                            VerticalAxisIndex, vPos, 
                                            radius, speed));
                    logData.Add(new double[] { hPos + radius * sign1, vPos, zPos, hPos, vPos, zPos });
                    sign1 *= -1;
                }
            }

            // Closing half arc from (h+r, v) back to the centre; its logged midpoint sits above
            // the centre, at v+r/2.
            sb.Append(string.Format("\\n%%Parser.CcwTo{{[{0}] = {1}, [{2}] = {3}, R = {4}, FF = {5}, FRP = true}}", 
                                    HorizontalAxisIndex, hPos, 
                                    VerticalAxisIndex, vPos, 
                                    radius / 2, speed));
            logData.Add(new double[] { hPos + radius / 2, vPos + radius / 2, zPos, hPos + radius / 2, vPos, zPos });
            logData.Add(new double[] { hPos, vPos, zPos, hPos + radius / 2, vPos, zPos });

            studyCode = sb.ToString();

            return true;
        }

        /// <summary>
        /// Same 1e-9 check, leaving frameCode untouched on failure; from (0,0) with maxRadius 5 the
        /// arcs end at (5,0), (0,5), (-5,0), (0,-5), (5,0), then (0,0).
        /// </summary>
        public bool GenrateFrameCode(double maxRadius, double frameSpeed, Point2D startPosition,
                                     ref string frameCode)
        {
            if ((maxRadius <= 1.0e-9) || (frameSpeed <= 1.0e-9))
            {
                return false;
            }

            double hPos = startPosition.Abscissa;
            double vPos = startPosition.Ordinate;

            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("\\n%%Parser.UpdateSetting{{InterpType=1,TimeOfSlideTrack=0,EnableCircleLimit=true}};"));
            sb.Append(string.Format("\\n%%Parser.MoveTo{{[{0}] = {1},[{2}] = {3}}};",
                HorizontalAxisIndex, hPos, VerticalAxisIndex, vPos));
            sb.Append(string.Format("\\n%%Parser.CcwTo{{[{0}] = {1},[{2}] = {3}, R = {4}, FF = {5}}};",
                HorizontalAxisIndex, hPos + maxRadius, VerticalAxisIndex, vPos, maxRadius / 2, frameSpeed));

            double topMove = -1;
            double hValue = 1;

            for (int i = 1; i <= 4; ++i)
            {
                if (i % 2 == 1)
                {
                    sb.Append(string.Format("\\n%%Parser.CcwTo{{[{0}] = {1}, [{2}] = {3}, R = {4}, FF = {5}}};",
                            HorizontalAxisIndex, hPos, VerticalAxisIndex, vPos + maxRadius * hValue, maxRadius, frameSpeed));

                    hValue *= -1;
                }
                else
                {
                    sb.Append(string.Format("\\n%%Parser.CcwTo{{[{0}] = {1}, [{2}] = {3}, R = {4}, FF = {5}}};",
                    HorizontalAxisIndex, hPos + maxRadius * topMove, VerticalAxisIndex, vPos, maxRadius, frameSpeed));

                    topMove *= -1;
                }
            }

            sb.Append(string.Format("\\n%%Parser.CcwTo{{[{0}] = {1},[{2}] = {3}, R = {4}, FF = {5}}};",
                HorizontalAxisIndex, hPos, VerticalAxisIndex, vPos, maxRadius / 2, frameSpeed));

            frameCode = sb.ToString();

            return true;
        }

    }
}

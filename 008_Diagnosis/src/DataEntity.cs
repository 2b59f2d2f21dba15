/*
 * Holds one named, coloured point series for a chart, together with a max-threshold transform that
 * bindings can observe. The colour comes from a fixed palette chosen by the index passed to the
 * constructor. Setting IsMaxThreshold or MaxThreshold replaces MaxThresholdTransform with a new
 * instance, and that setter raises a property-change notification.
 */
using System.Linq;
using Diagnosis.Model;
using System.Windows.Media;

namespace Diagnosis
{
    public class DataEntity : BaseModel
    {
        /// <summary>
        /// Sixteen entries; the constructor index must be 0 to 15, or the lookup throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static readonly string[] colorArray = {
                                                          "#FF0000",
                                                          "#00FF00",
                                                          "#0000FF",
                                                          "#DA70A6",
                                                          "#00BFFF",
                                                          "#FF00FF",
                                                          "#800080",
                                                          "#FFD700",
                                                          "#00FFFF",
                                                          "#000080",
                                                          "#F5C8C7",
                                                          "#008000",
                                                          "#66CDAA",
                                                          "#B8860B",
                                                          "#808000",
                                                          "#5E00FF"
                                                      };

        public string Name
        {
            get;
            private set;
        } = string.Empty;

        public string Color
        {
            get;
            private set;
        } = "Red";

        /// <summary>
        /// The reference cannot be replaced, but the points themselves can be changed; XCollection
        /// and YCollection read them at call time.
        /// </summary>
        public PointCollection PointCollection
        {
            get;
        } = new PointCollection();

        private bool isMaxThreshold;

        internal bool IsMaxThreshold
        {
            get
            {
                return isMaxThreshold;
            }
            set
            {
                // Returns early on an unchanged value, so repeated sets create no new transform
                // and raise no notification.
                if (isMaxThreshold == value)
                {
                    return;
                }

                isMaxThreshold = value;
                if (isMaxThreshold)
                {
                    MaxThresholdTransform = new MaxThresholdDataTransform(MaxThreshold);
                }
                else
                {
                    // When the threshold is off, the transform is built with double.MaxValue as
                    // its threshold.
                    MaxThresholdTransform = new MaxThresholdDataTransform(double.MaxValue);
                }
            }
        }

        private double maxThreshold = 100;

        internal double MaxThreshold
        {
            get
            {
                return maxThreshold;
            }

            set
            {
                if (maxThreshold == value)
                {
                    return;
                }

                maxThreshold = value;
                // A new threshold is stored either way but only rebuilds the transform while the
                // threshold is on. Otherwise it takes effect the next time IsMaxThreshold is set
                // to true.
                if (IsMaxThreshold)
                {
                    MaxThresholdTransform = new MaxThresholdDataTransform(value);
                }
            }
        }

        private MaxThresholdDataTransform maxThresholdTransform;

        public MaxThresholdDataTransform MaxThresholdTransform
        {
            get
            {
                // Created lazily on first read. While the threshold is off, this path uses the
                // parameterless constructor rather than double.MaxValue.
                if (maxThresholdTransform == null)
                {
                    if (IsMaxThreshold)
                    {
                        maxThresholdTransform = new MaxThresholdDataTransform(MaxThreshold);
                    }
                    else
                    {
                        maxThresholdTransform = new MaxThresholdDataTransform();
                    }
                }
                return maxThresholdTransform;
            }
            private set
            {
                // Compares references, so each new instance from the setters counts as a change
                // and is announced.
                if (maxThresholdTransform == value)
                {
                    return;
                }

                maxThresholdTransform = value;

                NotifyPropertyChanged("MaxThresholdTransform");
            }
        }

        public DataEntity(string name, int index)
        {
            Name = name;
            Color = DataEntity.colorArray[index];
        }

        /// <summary>
        /// Builds a new array from the current points on every read; YCollection does the same for
        /// Y.
        /// </summary>
        public double[] XCollection
        {
            get
            {
                return this.PointCollection.Select(o => o.X).ToArray();
            }
        }

        public double[] YCollection
        {
            get
            {
                return this.PointCollection.Select(o => o.Y).ToArray();
            }
        }
    }
}

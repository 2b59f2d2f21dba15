using System;
using System.ComponentModel;
using System.IO;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel.Motions;

namespace Bravevia.Phoenix.MotionControl.QEC
{
    /// <summary>
    /// The quadrant error compensation of a channel (its component "QEC"): the model factors, whether the
    /// compensation is on, and the study that learns the compensation from test circles.
    /// </summary>
    public class QEC : SerializableObjectBase, IComponent
    {
        public QEC(string name) : base(name)
        {
            Study = new QECStudy(this);
            Adjust = new QECAdjust(this);
        }

        /// <summary>The circle test (one circle, its roundness and quadrant errors).</summary>
        public QECAdjust Adjust { get; }

        [Param("Control")]
        [Attr("Name", "${LS:Param.NameIsQecOn, 过象限补偿有效}")]
        [Attr("Tag", "Manufacturer,MC")]
        public bool IsQecOn { get; set; }

        [Param("Control")]
        [Attr("Name", "${LS:Param.NameQecErrRatio, 过象限误差模型因子}")]
        [Attr("Tag", "Manufacturer,MC")]
        public double ErrRatio { get; set; } = 1;

        [Param("Control")]
        [Attr("Name", "${LS:Param.NameQecMaxErrIndexRatio, 过象限最大误差位置因子}")]
        [Attr("Tag", "Manufacturer,MC")]
        public double MaxErrIndexRatio { get; set; } = 1;

        [Param("Control")]
        [Attr("Name", "${LS:Param.NameQecTrailRatio, 过象限拖尾因子}")]
        [Attr("Tag", "Manufacturer,MC")]
        public double TrailRatio { get; set; } = 1;

        public QECStudy Study { get; }

        /// <summary>
        /// The compensation of one direction of an axis: entry 2 * axis for the positive, 2 * axis + 1 for
        /// the negative direction.
        /// </summary>
        public QECItem this[int index]
        {
            get
            {
                lock (items)
                {
                    if (!items.TryGetValue(index, out var item))
                    {
                        items.Add(index, item = new QECItem(Name + index));
                        item.Load = true;
                    }
                    return item;
                }
            }
        }

        private readonly System.Collections.Generic.Dictionary<int, QECItem> items = new System.Collections.Generic.Dictionary<int, QECItem>();

        /// <summary>Where the study keeps the learned parameter groups.</summary>
        public string QecDataPath => Path.Combine(Runtime.Instance.Setting.ConfigDir, Name + ".qec");

        /// <summary>Where the study keeps the quadrant errors it measured.</summary>
        public string ErrorDataPath => Path.Combine(Runtime.Instance.Setting.ConfigDir, Name + ".qerr");

        /// <summary>The channel's auto motion runs the study's circles, the controller monitor samples them.</summary>
        public bool Initialization()
        {
            Study.Initialization((Site?.Container as Channel.Channel)?["Auto"] as Auto, ControllerApp.Monitor.Instance);
            Study.SetRecordFilePath(QecDataPath);
            Study.SetRecordErrorFilePath(ErrorDataPath);
            return true;
        }

        public ISite Site { get; set; }

        public event EventHandler Disposed;

        public void Dispose()
        {
            Study.Dispose();
            Disposed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The compensation parameters of one direction of an axis (the fields of a QECParamGroup).</summary>
    public class QECItem : SerializableObjectBase
    {
        public QECItem(string name) : base(name)
        {
        }

        [Param("Control")]
        public int Delay { get; set; }

        [Param("Control")]
        public int RiseType { get; set; }

        [Param("Control")]
        public int RiseTime { get; set; }

        [Param("Control")]
        public int KeepTime { get; set; }

        [Param("Control")]
        public double CompValue { get; set; }

        [Param("Control")]
        public double AttenuationCoeff { get; set; }

        [Param("Control")]
        public double AttenuationTConst { get; set; }
    }

    /// <summary>The compensation table builder of the QECImport library (one instance per study).</summary>
    internal class QECImportNative : IDisposable
    {
        private IntPtr created;

        // Made at the first call: a study needs the library, the circle test does not.
        private IntPtr handle => created != IntPtr.Zero ? created : (created = NativeMethods.C_CreateQECImport());

        public void SetQECModeFactor(double errRatio, double maxErrIndexRatio, double trailRatio)
        {
            NativeMethods.C_SetQECModelFactor(handle, errRatio, maxErrIndexRatio, trailRatio);
        }

        public bool ConstructTableFromData(double speed, ref Pos2DArray feedPos, ref LogDataArray ncLog, string tableFileName)
        {
            return NativeMethods.C_ConstructTableFromFeedData(handle, speed, ref feedPos, ref ncLog, tableFileName);
        }

        public bool FindQuardrantsErrorArea(ref Pos2DArray feedPos, ref LogDataArray ncLog, int[] areaPoints)
        {
            return NativeMethods.C_FindQuardrantsErrorArea(handle, ref feedPos, ref ncLog, areaPoints);
        }

        public bool CalculateEigenValue(ref Pos2DArray feedPos, ref LogDataArray ncLog, IntPtr eigenValueGroup)
        {
            return NativeMethods.C_CalculateEigenValue(handle, ref feedPos, ref ncLog, eigenValueGroup);
        }

        public void Dispose()
        {
            if (created != IntPtr.Zero)
                NativeMethods.C_FreeQECImport(created);
            created = IntPtr.Zero;
        }
    }

    /// <summary>The axes data recorder of the DataRecorder library: samples collected into a file, read back per axis.</summary>
    internal unsafe class DataRecorderNative : IDisposable
    {
        private IntPtr created;

        private IntPtr handle => created != IntPtr.Zero ? created : (created = NativeMethods.GetAxesDataRecoder());

        public bool LoadCollectFile(string fileName)
        {
            return NativeMethods.LoadZipFile(handle, fileName);
        }

        public bool GetCollectData(int axis, MON_OPTION option, ref int* data, ref int count, ref double factor)
        {
            return NativeMethods.GetData(handle, axis, option, ref data, ref count, ref factor);
        }

        public void FreeCollectData(int* data)
        {
            NativeMethods.FreeData(handle, data);
        }

        public bool UnLoadCollectFile()
        {
            return NativeMethods.UnLoadZipFile(handle);
        }

        public void Dispose()
        {
            created = IntPtr.Zero;
        }
    }
}

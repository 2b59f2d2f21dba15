using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Text;

namespace NcTune.AxesErrEditor
{
    public partial class AxesErrEditorViewModel
    {
        /// <summary>
        /// Reads a laser-measurement file of another maker through the native AxesErrImporter: per axis its name and
        /// the error at each position in both directions (the measured values are the position plus the errors).
        /// Null when the importer reports an error.
        /// </summary>
        private unsafe Dictionary<string, ObservableCollection<MeasureMent>> ImportForgeinFile(string filename)
        {
            IntPtr data = IntPtr.Zero;
            int count = 0;
            if (UnsafeNativeMethods.ImportForeignAxesErrData(filename, ref data, ref count) != UnsafeNativeMethods.AxesErrCode.ERRCODE_SUCCESS)
                return null;
            try
            {
                var target = new Dictionary<string, ObservableCollection<MeasureMent>>();
                var axes = (UnsafeNativeMethods.AxesErrDataImport*)data;
                for (int i = 0; i < count; i++)
                {
                    var list = new ObservableCollection<MeasureMent>();
                    for (int j = 0; j < axes[i].nArrayCount; j++)
                    {
                        UnsafeNativeMethods.AxesErrNode node = axes[i].pErrNode[j];
                        var measureMent = new MeasureMent(j, 1);
                        measureMent.nominal = node.nPosition;
                        measureMent.positive = node.nPosition + node.nErrPos;
                        measureMent.negative = node.nPosition + node.nErrNeg;
                        list.Add(measureMent);
                    }
                    target[AxisName(axes + i)] = list;
                }
                return target;
            }
            finally
            {
                UnsafeNativeMethods.FreeMemoryData(data, count);
            }
        }

        /// <summary>The axis name the file gives, else the name of its axis letter.</summary>
        private static unsafe string AxisName(UnsafeNativeMethods.AxesErrDataImport* axis)
        {
            int length = 0;
            while (length < 16 && axis->szAxis[length] != 0)
                length++;
            if (length > 0)
                return Encoding.ASCII.GetString(axis->szAxis, length);
            return axis->axis.ToString().Replace("AXIS_", string.Empty);
        }
    }
}

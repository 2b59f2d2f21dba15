// Stand-in for the native DataRecorder.dll (the maker's recorder library, not shipped): the entry points
// ZipNativeMethods and ZipNativeMethodsEx declare, written in managed code over SharpZipLib.
// A recording (.whadr) is a zip of Meta.xml (period in us; per axis its name, collect flag and per slot
// the monitor option, sample size and factor), Begin.xml and End.xml (per axis work coordinate, feedback,
// send and feedback pulses; End.xml also a Count per slot index: the samples taken) and Slot<n>.dat (the samples of
// slot n as little-endian int32, one row per sample of the slot's axes in axis order).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;

namespace ControllerApp
{
    internal static partial class ZipNativeMethods
    {
        /// <summary>
        /// Each call allocates a new recorder behind a GCHandle, which keeps it alive while the
        /// caller holds the handle.
        /// </summary>
        internal static partial IntPtr GetAxesDataRecoder() => DataRecorderLibrary.Create();

        internal static partial bool OpenWriteZipFile(IntPtr handle, string fileNmae) => DataRecorderLibrary.Get(handle).Open(fileNmae);

        internal static partial bool CloseWriteZipFile(IntPtr handle) => DataRecorderLibrary.Get(handle).Close();

        /// <summary>
        /// Begin.xml carries no counts; only End.xml receives the per-slot sample counts.
        /// </summary>
        internal static partial bool WriteBeginXml(IntPtr handle, ref Collector.PosInfo begainInfo) => DataRecorderLibrary.Get(handle).WritePosition("Begin.xml", ref begainInfo, null);

        /// <summary>
        /// Only the period is taken from the meta structure.
        /// </summary>
        internal static partial bool WriteMetaXml(IntPtr handle, ref Collector.AxesInfo axesInfo, ref Collector.MetaInfo metaInfo) => DataRecorderLibrary.Get(handle).WriteMeta(ref axesInfo, metaInfo.Period);

        internal static partial bool WriteEndXml(IntPtr handle, ref Collector.PosInfo endPos, int[] periodNum) => DataRecorderLibrary.Get(handle).WritePosition("End.xml", ref endPos, periodNum);

        /// <summary>
        /// option is used directly as the slot index and must be 0 to 3.
        /// </summary>
        internal static partial bool RecordData(IntPtr handle, int option, IntPtr data, int dataNum) => DataRecorderLibrary.Get(handle).Record(option, data, dataNum);
    }

    internal static partial class ZipNativeMethodsEx
    {
        /// <summary>
        /// Mirrors ZipNativeMethods for DataRecorder's structure types; both sets of entry points
        /// drive the same recorder class.
        /// </summary>
        internal static partial IntPtr GetAxesDataRecoder() => DataRecorderLibrary.Create();

        internal static partial bool OpenWriteZipFile(IntPtr handle, string fileNmae) => DataRecorderLibrary.Get(handle).Open(fileNmae);

        internal static partial bool CloseWriteZipFile(IntPtr handle) => DataRecorderLibrary.Get(handle).Close();

        internal static partial bool WriteBeginXml(IntPtr handle, ref DataRecorder.InnerPositionInfo begainInfo) => DataRecorderLibrary.Get(handle).WritePosition("Begin.xml", ref begainInfo, null);

        internal static partial bool WriteMetaXml(IntPtr handle, ref DataRecorder.InnerAxesInfo axesInfo, ref DataRecorder.Metadata metaInfo) => DataRecorderLibrary.Get(handle).WriteMeta(ref axesInfo, metaInfo.T);

        internal static partial bool WriteEndXml(IntPtr handle, ref DataRecorder.InnerPositionInfo endPos, int[] periodNum) => DataRecorderLibrary.Get(handle).WritePosition("End.xml", ref endPos, periodNum);

        internal static partial bool RecordData(IntPtr handle, int option, IntPtr data, int dataNum) => DataRecorderLibrary.Get(handle).Record(option, data, dataNum);
    }

    /// <summary>One recorder of the library; the handle is a GCHandle to it.</summary>
    internal class DataRecorderLibrary
    {
        /// <summary>
        /// Sizes of the fixed buffers in the shared layout. WriteMeta and WritePosition always read
        /// 32 axes, 4 slots per axis and 6 name bytes per axis, whatever the caller filled.
        /// </summary>
        const int AxisCount = 32, SlotCount = 4, NameSize = 6;

        /// <summary>
        /// Non-null while a recording is open: Open sets it, Close clears it, and every write
        /// refuses to run without it.
        /// </summary>
        string fileName;
        /// <summary>
        /// XML parts are kept in memory by entry name until Close; writing a part again replaces
        /// it.
        /// </summary>
        readonly Dictionary<string, XDocument> documents = new Dictionary<string, XDocument>();
        /// <summary>
        /// One temporary file per slot, created by the first Record call for that slot.
        /// </summary>
        readonly FileStream[] slots = new FileStream[SlotCount];

        internal static IntPtr Create()
        {
            return GCHandle.ToIntPtr(GCHandle.Alloc(new DataRecorderLibrary()));
        }

        internal static DataRecorderLibrary Get(IntPtr handle)
        {
            return (DataRecorderLibrary)GCHandle.FromIntPtr(handle).Target;
        }

        internal bool Open(string file)
        {
            // A second Open before Close, or a blank name, returns false and leaves the file
            // alone.
            if (fileName != null || string.IsNullOrWhiteSpace(file))
                return false;
            try
            {
                // Creating and closing an empty file checks up front that the path can be written;
                // the real content is written only at Close.
                File.Create(file).Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            fileName = file;
            // Close does not clear the parts, so a reused recorder would otherwise package the
            // previous recording's XML.
            documents.Clear();
            return true;
        }

        /// <summary>T is Collector.AxesInfo or DataRecorder.InnerAxesInfo (one layout).</summary>
        internal unsafe bool WriteMeta<T>(ref T axesInfo, uint period) where T : unmanaged
        {
            if (fileName == null)
                return false;
            // Pinning lets the address be read as InnerAxesInfo, which depends on both structure
            // types sharing one layout.
            fixed (T* p = &axesInfo)
                return WriteMeta((DataRecorder.InnerAxesInfo*)p, period);
        }

        unsafe bool WriteMeta(DataRecorder.InnerAxesInfo* info, uint period)
        {
            var meta = new XElement("Meta", new XAttribute("Period", period));
            for (int i = 0; i < AxisCount; i++)
            {
                // Reads the 6 name bytes and trims the trailing zeros, so "X" followed by five
                // zero bytes gives "X".
                var axis = new XElement("Axis", new XAttribute("Index", i),
                    new XAttribute("Name", Marshal.PtrToStringAnsi((IntPtr)(info->Name + i * NameSize), NameSize).TrimEnd('\0')),
                    new XAttribute("Collect", info->IsCollectible[i]));
                for (int j = 0; j < SlotCount; j++)
                {
                    // Same flattening the callers use: axis 3, slot 2 is entry 14.
                    int k = i * SlotCount + j;
                    // Factors use the round-trip format, so reading them back gives the same
                    // double.
                    axis.Add(new XElement("Slot", new XAttribute("Index", j), new XAttribute("Option", info->MonitorOptions[k]),
                        new XAttribute("DataLen", info->DataSize[k]), new XAttribute("Factor", info->Factor[k].ToString("R", CultureInfo.InvariantCulture))));
                }
                meta.Add(axis);
            }
            documents["Meta.xml"] = new XDocument(meta);
            return true;
        }

        /// <summary>T is Collector.PosInfo or DataRecorder.InnerPositionInfo (one layout).</summary>
        internal unsafe bool WritePosition<T>(string name, ref T position, int[] counts) where T : unmanaged
        {
            if (fileName == null)
                return false;
            fixed (T* p = &position)
                return WritePosition(name, (DataRecorder.InnerPositionInfo*)p, counts);
        }

        unsafe bool WritePosition(string name, DataRecorder.InnerPositionInfo* pos, int[] counts)
        {
            var root = new XElement("Position");
            for (int i = 0; i < AxisCount; i++)
            {
                root.Add(new XElement("Axis", new XAttribute("Index", i),
                    new XAttribute("WorkCoor", pos->WorkCoor[i].ToString("R", CultureInfo.InvariantCulture)),
                    new XAttribute("Feedback", pos->Feedback[i].ToString("R", CultureInfo.InvariantCulture)),
                    new XAttribute("SendPulse", pos->SendPulse[i]), new XAttribute("FeedbackPulse", pos->FeedbackPulse[i])));
            }
            // With null counts (Begin.xml) no Count elements are written; otherwise counts must
            // hold at least four entries.
            for (int j = 0; counts != null && j < SlotCount; j++)
            {
                root.Add(new XElement("Count", new XAttribute("Index", j), counts[j]));
            }
            documents[name] = new XDocument(root);
            return true;
        }

        internal bool Record(int slot, IntPtr data, int count)
        {
            if (fileName == null || slot < 0 || slot >= SlotCount || count < 0)
                return false;
            // count is in int32 samples: 250 samples copy 1000 bytes. A count of 0 still creates
            // the slot's file.
            byte[] bytes = new byte[count * sizeof(int)];
            Marshal.Copy(data, bytes, 0, bytes.Length);
            // The lock keeps concurrent Record calls from interleaving the creation of, and writes
            // to, the slot streams.
            lock (slots)
            {
                if (slots[slot] == null)
                    slots[slot] = new FileStream(fileName + ".slot" + slot, FileMode.Create, FileAccess.ReadWrite, FileShare.None, 4096, FileOptions.DeleteOnClose);
                slots[slot].Write(bytes, 0, bytes.Length);
            }
            return true;
        }

        internal bool Close()
        {
            if (fileName == null)
                return false;
            try
            {
                // File.Create truncates the file Open created. The XML parts are written first,
                // then Slot0 to Slot3.
                using (var zip = new ZipOutputStream(File.Create(fileName)))
                {
                    foreach (var document in documents)
                    {
                        zip.PutNextEntry(new ZipEntry(document.Key));
                        document.Value.Save(zip);
                        zip.CloseEntry();
                    }
                    for (int j = 0; j < SlotCount; j++)
                    {
                        zip.PutNextEntry(new ZipEntry("Slot" + j + ".dat"));
                        // A slot that was never recorded still gets an empty entry.
                        if (slots[j] != null)
                        {
                            // Rewinds, because after the writes the stream sits at its end.
                            slots[j].Position = 0;
                            slots[j].CopyTo(zip);
                        }
                        zip.CloseEntry();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure makes Close return false; the recorded samples are then lost.
                return false;
            }
            finally
            {
                // Runs on success and on failure: it deletes the temporary slot files and clears
                // fileName, so the recorder can Open again.
                for (int j = 0; j < SlotCount; j++)
                {
                    slots[j]?.Dispose();
                    slots[j] = null;
                }
                fileName = null;
            }
        }
    }
}

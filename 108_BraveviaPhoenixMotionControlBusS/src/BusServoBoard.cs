// Stand-in for the drive library BusServo.dll (the bus servo manager of the controller, a device-side
// library; its DllImport declarations in NativeMethods.cs stay out of the build). It answers the same
// calls from managed memory: one manager with the drives added to it, connected on Connect; each
// drive's parameters come from the parameter library of its model in the work directory
// (<WorkDir>/<model>.prm, or the only *.prm there when no model is given), one parameter a line:
// "ID;Name;Unit;Min;Max;Default" (decimal, 32-bit). Values are kept per drive, checked against their
// limits, and read back; every read or write is reported through the parameter hook. Backups export,
// import and reset those values at once. Tuning finishes at once, registration keeps the hours it is
// given; the drives report no alarm and no motion of their own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.MotionControl.Core;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    /// <summary>
    /// All state lives in static fields. This covers the manager handle, the list of drives, a
    /// handle map in which a drive's services handle and each of its part handles lead to the same
    /// Drive, and a cache of unmanaged strings. The handles are unmanaged allocations used only as
    /// distinct keys, and their memory is never read. Each Manager_ method ignores its handle
    /// argument and works on the one global manager.
    /// </summary>
    internal static unsafe class NativeMethods
    {
        /// <summary>ParamInfo with writable fields (the same layout).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        private struct ParamBlock
        {
            /// <summary>
            /// Only nID, nUsual, nSize, nMin, nMax, nMultiple, nDataType and the text pointers are
            /// filled by LoadLibrary; every other field stays zero.
            /// </summary>
            public int nID;
            public byte nUsual, nEffect, nValueType, nSize;
            public int nMin, nMax;
            public IntPtr pszID, pszUnit, pszName, pszUnitUTF8, pszNameUTF8;
            public int nMultiple, nLocalServoNo;
            public byte nDataType;
            /// <summary>
            /// The whole block starts zeroed, and LoadLibrary writes the int limit into the first 4
            /// bytes, so the upper 4 bytes stay 0.
            /// </summary>
            public fixed byte nMinEx[8];
            public fixed byte nMaxEx[8];
        }

        private class Drive
        {
            /// <summary>
            /// Next is the cursor of Param_GetFirstParam and Param_GetNextParam. ErrorLine is the
            /// 1-based line that stopped parsing, or 0.
            /// </summary>
            public int Order, SlaveId, Next, ErrorLine;
            public string Model;
            public bool Connected, Svon;
            public MotionMode Mode = MotionMode.Invalid;
            /// <summary>
            /// The state starts as open-failed and keeps that value when no library file is found.
            /// </summary>
            public ServoParamLibraryLoadResult LoadResult = ServoParamLibraryLoadResult.ServoparamLibraryOpenFailed;
            /// <summary>
            /// Params holds pointers to unmanaged ParamBlocks in file order, and Values maps each
            /// parameter ID to its current value.
            /// </summary>
            public readonly List<IntPtr> Params = new List<IntPtr>();
            public readonly Dictionary<int, int> Values = new Dictionary<int, int>();
            /// <summary>
            /// Export replaces this with a copy of Values, so later writes do not change a backup
            /// that was already taken.
            /// </summary>
            public Dictionary<int, int> Exported = new Dictionary<int, int>();
            public IntPtr Hook, HookData;
            public AdjState Adj = AdjState.Idle;
            /// <summary>
            /// Registration overwrites this; until then the drive reports 65535 hours.
            /// </summary>
            public int RemainHours = 65535;
        }

        /// <summary>
        /// Guards the handle map, the drive list and the string cache in Text, Of,
        /// Manager_AddServo, Manager_GetServoServices and Part.
        /// </summary>
        private static readonly object sync = new object();
        /// <summary>
        /// The manager's one byte of memory is never used; only its address serves as the handle.
        /// </summary>
        private static readonly IntPtr manager = Marshal.AllocHGlobal(1);
        private static readonly Dictionary<IntPtr, Drive> handles = new Dictionary<IntPtr, Drive>();
        private static readonly List<Drive> drives = new List<Drive>();
        /// <summary>
        /// Equal strings share one pointer, and nothing in this class frees these buffers, so the
        /// pointers returned stay usable for later calls.
        /// </summary>
        private static readonly Dictionary<string, IntPtr> texts = new Dictionary<string, IntPtr>();
        private static string workDir;
        private static bool initialized, connected;
        private static string lastError = string.Empty;

        private static IntPtr Text(string text)
        {
            lock (sync)
            {
                IntPtr ptr;
                // Null is stored and looked up as the empty string, so Text(null) and Text("")
                // return the same pointer.
                if (!texts.TryGetValue(text ?? string.Empty, out ptr))
                    texts[text ?? string.Empty] = ptr = Marshal.StringToHGlobalAnsi(text ?? string.Empty);
                return ptr;
            }
        }

        private static Drive Of(IntPtr handle)
        {
            lock (sync)
            {
                Drive drive;
                // An unknown handle gives null. Each caller turns that into failure: false, 0, -1,
                // IntPtr.Zero or an invalid state.
                return handles.TryGetValue(handle, out drive) ? drive : null;
            }
        }

        private static bool Fail(string error)
        {
            lastError = error;
            // Returning false allows the form `condition || Fail(...)`, which records an error
            // only when the condition is false.
            return false;
        }

        /// <summary>Reads the drive's parameter library; a bad line stops it there (ErrorLine).</summary>
        private static void LoadLibrary(Drive drive)
        {
            // Without a model, the first *.prm in sorted path order is used. With a model, only
            // the file named after it counts.
            string file = drive.Model == null ? Directory.GetFiles(workDir, "*.prm").OrderBy(f => f).FirstOrDefault()
                : Path.Combine(workDir, drive.Model + ".prm");
            // A missing file leaves the drive with no parameters and its load state still
            // open-failed.
            if (file == null || !File.Exists(file))
                return;
            // A model taken from the file name is what Comm_GetServoModel reports afterwards.
            drive.Model = drive.Model ?? Path.GetFileNameWithoutExtension(file);
            // Success is set before parsing starts; a bad line later replaces it with
            // parse-failed.
            drive.LoadResult = ServoParamLibraryLoadResult.ServoparamLibraryLoadSucceed;
            string[] lines = File.ReadAllLines(file);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                // Blank lines and lines starting with # are skipped, but i still counts them, so
                // ErrorLine matches the line number in the file.
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string[] f = line.Split(';');
                int id, min, max, value;
                // Only ID, Min, Max and Default must parse as decimal ints. Name and Unit are
                // taken as they are, fields after the sixth are ignored, and the default is not
                // checked against the limits.
                if (f.Length < 6 || !int.TryParse(f[0], out id) || !int.TryParse(f[3], out min) || !int.TryParse(f[4], out max) || !int.TryParse(f[5], out value))
                {
                    // Parameters parsed before the bad line stay loaded. For example, a bad fifth
                    // line sets ErrorLine to 5 and keeps the parameters from the earlier lines.
                    drive.LoadResult = ServoParamLibraryLoadResult.ServoparamLibraryParseFailed;
                    drive.ErrorLine = i + 1;
                    return;
                }
                // Each block gets its own unmanaged allocation that never moves, so its address
                // can serve as the parameter handle.
                ParamBlock* p = (ParamBlock*)Marshal.AllocHGlobal(sizeof(ParamBlock));
                *p = new ParamBlock { nID = id, nUsual = 1, nSize = 4, nMin = min, nMax = max, nMultiple = 1, nDataType = (byte)ServoParamDataType.SPDT_INT32 };
                // The ID text is upper-case hex padded to three digits: for the line
                // "32;Gain;Hz;1;2000;40", ID 32 becomes "020" and the value starts at 40.
                p->pszID = Text(id.ToString("X3"));
                // The UTF-8 name and unit pointers point at the same ANSI text as the plain ones.
                p->pszName = p->pszNameUTF8 = Text(f[1]);
                p->pszUnit = p->pszUnitUTF8 = Text(f[2]);
                *(int*)p->nMinEx = min;
                *(int*)p->nMaxEx = max;
                drive.Params.Add((IntPtr)p);
                // A repeated ID adds a second block to Params, while the later default overwrites
                // Values. Find still returns the first block.
                drive.Values[id] = value;
            }
        }

        private static ParamBlock* Find(Drive drive, int id)
        {
            // A null drive or an unknown ID gives a null pointer, which Read and Write turn into
            // false.
            IntPtr p = drive?.Params.FirstOrDefault(x => ((ParamBlock*)x)->nID == id) ?? IntPtr.Zero;
            return (ParamBlock*)p;
        }

        private static bool Read(IntPtr handle, ParamBlock* param, out int value)
        {
            Drive drive = Of(handle);
            value = 0;
            // A read fails on an unknown handle, a null parameter, a disconnected drive or an ID
            // with no value, and value is then 0.
            if (drive == null || param == null || !drive.Connected || !drive.Values.TryGetValue(param->nID, out value))
                return false;
            Notify(drive, handle, param);
            return true;
        }

        private static bool Write(IntPtr handle, ParamBlock* param, int value)
        {
            Drive drive = Of(handle);
            // The limits are inclusive: with Min 1 and Max 2000, 2000 is stored and 2001 is
            // refused.
            if (drive == null || param == null || !drive.Connected || value < param->nMin || value > param->nMax)
                return false;
            // The value is stored before the hook runs, so the hook sees the new value.
            drive.Values[param->nID] = value;
            Notify(drive, handle, param);
            return true;
        }

        private static void Notify(Drive drive, IntPtr handle, ParamBlock* param)
        {
            if (drive.Hook != IntPtr.Zero)
                ((GetValueHook)Marshal.GetDelegateForFunctionPointer(drive.Hook, typeof(GetValueHook)))(handle, (IntPtr)param, drive.HookData);
        }

        // Manager
        public static IntPtr Manager_GetInstance() => manager;
        /// <summary>
        /// Returns the empty string until some call has failed.
        /// </summary>
        public static IntPtr Manager_GetLastError(IntPtr handle) => Text(lastError);
        public static bool Manager_SetWorkDir(IntPtr handle, IntPtr pszWorkDir)
        {
            // The directory is stored even when it does not exist, and the call then returns
            // false.
            workDir = Marshal.PtrToStringAnsi(pszWorkDir);
            return Directory.Exists(workDir) || Fail("No such directory: " + workDir);
        }
        public static bool Manager_SetLang(IntPtr handle, IntPtr pszLang) => pszLang != IntPtr.Zero;
        /// <summary>
        /// For example, a cycle of 0 returns false and sets "Invalid servo cycle" as the last
        /// error.
        /// </summary>
        public static bool Manager_SetCycle(IntPtr handle, int nServoCycleUs) => nServoCycleUs > 0 || Fail("Invalid servo cycle");
        public static bool Manager_SetPhxCycle(IntPtr handle, int nPhxCycleUs) => nPhxCycleUs > 0 || Fail("Invalid interpolation cycle");
        public static bool Manager_SetFifo(IntPtr handle, IntPtr pDownFifo, IntPtr pUpFifo) => (pDownFifo != IntPtr.Zero && pUpFifo != IntPtr.Zero) || Fail("No bus fifo");
        /// <summary>
        /// A null model pointer leaves Model null, so LoadLibrary picks the first library file in
        /// the directory.
        /// </summary>
        public static IntPtr Manager_AddServo(IntPtr handle, int nOrder, int nSlaveId, IntPtr pszDefaultModel)
        {
            var drive = new Drive { Order = nOrder, SlaveId = nSlaveId, Model = pszDefaultModel == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(pszDefaultModel) };
            // Eight bytes give room for the part handles at offsets 1 to 6 inside this block, so
            // they cannot collide with the address of any other allocation.
            IntPtr services = Marshal.AllocHGlobal(8);
            lock (sync)
            {
                drives.Add(drive);
                handles[services] = drive;
            }
            return services;
        }
        public static IntPtr Manager_GetServoServices(IntPtr handle, int nOrder)
        {
            // An order that no drive has gives IntPtr.Zero, the key of the default pair.
            lock (sync)
                return handles.FirstOrDefault(h => h.Value.Order == nOrder).Key;
        }
        public static bool Manager_Initialize(IntPtr handle)
        {
            // Only drives added before this call get their libraries loaded.
            if (workDir == null)
                return Fail("No work directory");
            foreach (var drive in drives)
                LoadLibrary(drive);
            // The assignment's value true is what the call returns.
            return initialized = true;
        }
        /// <summary>
        /// The drives' own connected flags are not cleared here. Comm_IsConnected still goes false,
        /// because it also needs the manager flag.
        /// </summary>
        public static void Manager_UnInitialize(IntPtr handle) => initialized = connected = false;
        public static bool Manager_IsInitialized(IntPtr handle) => initialized;
        public static bool Manager_Connect(IntPtr handle)
        {
            if (!initialized)
                return Fail("Not initialized");
            // Connect marks every drive added so far as connected, and Read and Write check only
            // this per-drive flag.
            foreach (var drive in drives)
                drive.Connected = true;
            return connected = true;
        }
        public static void Manager_Disconnect(IntPtr handle) => connected = false;
        public static bool Manager_IsConnected(IntPtr handle) => connected;
        public static bool Manager_SetInitConfig(IntPtr handle, int addrType, bool syncShiftTimeEnable, int syncShiftTime) => true;
        public static void Manager_SetLogHook(IntPtr handle, IntPtr func) { }

        // Services: the drive's own handles are its services handle plus 1..6 (one byte apart).
        private static IntPtr Part(IntPtr handle, int part)
        {
            // An unknown base handle still yields an address but never registers it, so Of returns
            // null for it. Calling this again for the same part is harmless.
            IntPtr p = handle + part;
            lock (sync)
                if (handles.ContainsKey(handle))
                    handles[p] = handles[handle];
            return p;
        }
        public static int Services_GetOrder(IntPtr handle) => Of(handle)?.Order ?? -1;
        /// <summary>
        /// A drive can only be reconnected while the manager is connected; otherwise it stays
        /// disconnected.
        /// </summary>
        public static void Services_Connect(IntPtr handle) { var d = Of(handle); if (d != null) d.Connected = connected; }
        public static void Services_Disconnect(IntPtr handle) { var d = Of(handle); if (d != null) d.Connected = false; }
        public static IntPtr Services_GetComm(IntPtr handle) => Part(handle, 1);
        public static IntPtr Services_GetParam(IntPtr handle) => Part(handle, 2);
        public static IntPtr Services_GetAlert(IntPtr handle) => Part(handle, 3);
        public static IntPtr Services_GetM2YaskawaAdj(IntPtr handle) => Part(handle, 4);
        public static IntPtr Services_GetM2WiseAdj(IntPtr handle) => Part(handle, 5);
        public static IntPtr Services_GetM2WiseRigister(IntPtr handle) => Part(handle, 6);
        /// <summary>
        /// dataOut is left unchanged. The result only shows whether the drive is connected.
        /// </summary>
        public static int Services_ReadSdo(IntPtr handle, int index, int subIndex, int size, byte[] dataOut) => Of(handle)?.Connected == true ? (int)SDO_ERRCODE.OK : (int)SDO_ERRCODE.SEND_FAIL;
        public static int Services_WriteSdo(IntPtr handle, int index, int subIndex, int size, byte[] pDataIn, bool bIsSync) => Of(handle)?.Connected == true ? (int)SDO_ERRCODE.OK : (int)SDO_ERRCODE.SEND_FAIL;

        // Comm
        public static int Comm_GetSlaveID(IntPtr handle) => Of(handle)?.SlaveId ?? 0;
        /// <summary>
        /// A drive with no model, or an unknown handle, gives IntPtr.Zero instead of a string.
        /// </summary>
        public static IntPtr Comm_GetServoModel(IntPtr handle) => Of(handle)?.Model == null ? IntPtr.Zero : Text(Of(handle).Model);
        public static IntPtr Comm_GetMotorModel(IntPtr handle) => Text(string.Empty);
        public static bool Comm_IsConnected(IntPtr handle) => connected && Of(handle)?.Connected == true;
        public static bool Comm_SetMotionMode(IntPtr handle, MotionMode mode) { var d = Of(handle); if (d == null) return false; d.Mode = mode; return true; }
        public static MotionMode Comm_GetMotionMode(IntPtr handle) => Of(handle)?.Mode ?? MotionMode.Invalid;
        public static bool Comm_SetSVMod(IntPtr handle, bool on) { var d = Of(handle); if (d == null) return false; d.Svon = on; return true; }
        /// <summary>
        /// Posing, jog and monitor settings are accepted whenever the drive is connected, but they
        /// are not stored.
        /// </summary>
        public static bool Comm_SetPosingParam(IntPtr handle, uint posingSpeed, int posingAngle, PosingMethod posingMethod) => Comm_IsConnected(handle);
        public static bool Comm_SetPosingParamV2(IntPtr handle, uint posingSpeed, int posingAngle, PosingMethod posingMethod, uint acceleration, uint deceleration, uint singleTurnPulseNum) => Comm_IsConnected(handle);
        public static int Comm_GetPosingEncoderZero(IntPtr handle) => 0;
        public static bool Comm_IsPosingFinish(IntPtr handle) => Comm_IsConnected(handle);
        public static bool Comm_IsZeroSpeed(IntPtr handle) => true;
        public static bool Comm_IsVelocityCoincidence(IntPtr handle) => false;
        public static bool Comm_SetJogParam(IntPtr handle, ref JogParam jogParam, int len) => Comm_IsConnected(handle);
        public static bool Comm_SetMonitorOption(IntPtr handle, int slot, MonitorOption monOption) => Comm_IsConnected(handle);
        public static int Comm_GetFeedBack(IntPtr handle) => 0;
        public static int Comm_GetSendTotal(IntPtr handle) => 0;
        public static int Comm_GetMonitorData(IntPtr handle, int slot) => 0;
        public static bool Comm_GetVelocityConversion(IntPtr handle, ref int numerator, ref int denomintor, ref int constant) => false;
        public static bool Comm_IsSVON(IntPtr handle) => Of(handle)?.Svon == true;
        /// <summary>
        /// The brake counts as released exactly while the servo is on.
        /// </summary>
        public static bool Comm_IsBrkLoose(IntPtr handle) => Of(handle)?.Svon == true;
        public static bool Comm_IsAlarm(IntPtr handle) => false;
        public static bool Comm_IsWarning(IntPtr handle) => false;
        public static bool Comm_IsPonAlarm(IntPtr handle) => false;
        public static bool Comm_IsPonWarn(IntPtr handle) => false;
        /// <summary>
        /// A drive counts as lost whenever Comm_IsConnected is false, including after
        /// Manager_Disconnect.
        /// </summary>
        public static bool Comm_IsSlaveLost(IntPtr handle) => !Comm_IsConnected(handle);
        public static bool Comm_IsAbsAlarm(IntPtr handle) => false;
        public static int Comm_GetAlarmID(IntPtr handle) => 0;

        // Param
        public static ServoParamLibraryLoadResult Param_GetOpenFileState(IntPtr handle) => Of(handle)?.LoadResult ?? ServoParamLibraryLoadResult.ServoparamLibraryOpenFailed;
        /// <summary>
        /// ErrorLine 0 means no error and returns empty text. Any other line returns one fixed
        /// message.
        /// </summary>
        public static IntPtr Param_GetErrorLine(IntPtr handle, ref int line) { line = Of(handle)?.ErrorLine ?? 0; return Text(line == 0 ? string.Empty : "Invalid parameter line"); }
        /// <summary>
        /// Resets the cursor and then returns the first block through GetNextParam, or IntPtr.Zero
        /// when the list is empty.
        /// </summary>
        public static IntPtr Param_GetFirstParam(IntPtr handle) { var d = Of(handle); if (d == null) return IntPtr.Zero; d.Next = 0; return Param_GetNextParam(handle); }
        /// <summary>
        /// The cursor belongs to the drive, so two enumerations of the same drive that run
        /// interleaved move each other's position.
        /// </summary>
        public static IntPtr Param_GetNextParam(IntPtr handle) { var d = Of(handle); return d == null || d.Next >= d.Params.Count ? IntPtr.Zero : d.Params[d.Next++]; }
        public static bool Param_GetParamValue(IntPtr handle, IntPtr param, ref int value, bool refresh) => Read(handle, (ParamBlock*)param, out value);
        /// <summary>
        /// Writes a 64-bit value with sign extension, so -5 becomes -5L, and the caller's buffer
        /// must hold 8 bytes.
        /// </summary>
        public static bool Param_GetParamValueEx(IntPtr handle, IntPtr param, IntPtr value, bool refresh) { int v; bool ok = Read(handle, (ParamBlock*)param, out v); if (ok) *(long*)value = v; return ok; }
        public static bool Param_GetParamValueByID(IntPtr handle, int id, ref int value, bool refresh) => Read(handle, Find(Of(handle), id), out value);
        public static bool Param_GetParamValueByIDEx(IntPtr handle, int id, IntPtr value, bool refresh) => Param_GetParamValueEx(handle, (IntPtr)Find(Of(handle), id), value, refresh);
        public static bool Param_SetParamValue(IntPtr handle, IntPtr param, int value) => Write(handle, (ParamBlock*)param, value);
        /// <summary>
        /// The Ex setters read only a 32-bit int from the caller's buffer.
        /// </summary>
        public static bool Param_SetParamValueEx(IntPtr handle, IntPtr param, IntPtr value) => Write(handle, (ParamBlock*)param, *(int*)value);
        public static bool Param_SetParamValueByID(IntPtr handle, int id, int value) => Write(handle, Find(Of(handle), id), value);
        public static bool Param_SetParamValueByIDEx(IntPtr handle, int id, IntPtr value) => Write(handle, Find(Of(handle), id), *(int*)value);
        /// <summary>
        /// Writing without EEPROM does exactly the same as the normal write.
        /// </summary>
        public static bool Param_SetParamValueWithoutEEPROM(IntPtr handle, IntPtr param, int value) => Write(handle, (ParamBlock*)param, value);
        public static bool Param_SetParamValueByIDWithoutEEPROM(IntPtr handle, int id, int value) => Write(handle, Find(Of(handle), id), value);
        public static void Param_InvalidParamValues(IntPtr handle) { }
        public static void Param_SetHook(IntPtr handle, IntPtr func, IntPtr data) { var d = Of(handle); if (d != null) { d.Hook = func; d.HookData = data; } }
        public static void Param_ReleaseHook(IntPtr handle) { var d = Of(handle); if (d != null) d.Hook = IntPtr.Zero; }
        /// <summary>
        /// The snapshot is taken only for a known, connected drive. It holds a copy of all current
        /// values and replaces any earlier one.
        /// </summary>
        public static bool Param_ExportParam(IntPtr handle) { var d = Of(handle); if (d == null || !d.Connected) return false; d.Exported = new Dictionary<int, int>(d.Values); return true; }
        /// <summary>
        /// Items are written in order, and a failing item does not stop the rest. With three items
        /// where the second is out of range, the first and third are stored and the result is
        /// false. A count of 0 gives true.
        /// </summary>
        public static bool Param_ImportParam(IntPtr handle, IntPtr idValues, int count)
        {
            bool ok = true;
            for (int i = 0; i < count; i++)
            {
                ParamIdValue item = ((ParamIdValue*)idValues)[i];
                ok &= Write(handle, Find(Of(handle), item.nID), item.nValue);
            }
            return ok;
        }
        /// <summary>
        /// Reports success for a connected drive but leaves all values unchanged.
        /// </summary>
        public static bool Param_FactoryReset(IntPtr handle) => Of(handle)?.Connected == true;
        public static ServoParamBackupState Param_GetExportState(IntPtr handle, ref int rate, IntPtr idValues, ref int count)
        {
            var d = Of(handle);
            if (d == null)
                return ServoParamBackupState.SERVOPARAM_BACKUP_INVALID;
            // Progress is always 100 and count is the snapshot size. Passing IntPtr.Zero first
            // gets the count, because the caller's buffer must hold that many entries.
            rate = 100;
            count = d.Exported.Count;
            int i = 0;
            if (idValues != IntPtr.Zero)
                foreach (var item in d.Exported)
                    ((ParamIdValue*)idValues)[i++] = new ParamIdValue { nID = item.Key, nValue = item.Value };
            return ServoParamBackupState.SERVOPARAM_BACKUP_SUCCEED;
        }
        public static ServoParamBackupState Param_GetExportStateWithInvalidID(IntPtr handle, ref int rate, IntPtr idValues, ref int count, IntPtr invalidParams, int invalidCount) => Param_GetExportState(handle, ref rate, idValues, ref count);
        /// <summary>
        /// Count is the number of values the drive holds, not the number of items last imported.
        /// </summary>
        public static ServoParamBackupState Param_GetImportState(IntPtr handle, ref int rate, ref int count) { rate = 100; count = Of(handle)?.Values.Count ?? 0; return ServoParamBackupState.SERVOPARAM_BACKUP_SUCCEED; }
        public static ServoParamBackupState Param_GetImportStateWithInvalidID(IntPtr handle, ref int rate, ref int count, IntPtr invalidParams, int invalidCount) => Param_GetImportState(handle, ref rate, ref count);
        public static ServoParamBackupState Param_GetFactoryResetState(IntPtr handle, ref int rate) { rate = 100; return ServoParamBackupState.SERVOPARAM_BACKUP_SUCCEED; }

        // Alert
        public static ServoAlertLibraryLoadResult Alert_GetOpenFileState(IntPtr handle) => ServoAlertLibraryLoadResult.ServoalertLibraryLoadSucceed;
        public static IntPtr Alert_GetErrorLine(IntPtr handle, ref int line) { line = 0; return Text(string.Empty); }
        public static IntPtr Alert_GetAlertID(IntPtr handle) => Text(string.Empty);
        public static IntPtr Alert_GetAlertInfo(IntPtr handle) => Text(string.Empty);
        public static IntPtr Alert_GetAlertInfoUTF8(IntPtr handle) => Text(string.Empty);

        // Tuning and registration
        public static bool M2YasAdj_StartAdj(IntPtr handle, ref AdjParam adjParam) { var d = Of(handle); if (d == null || !d.Connected) return false; d.Adj = AdjState.Succeed; return true; }
        /// <summary>
        /// Starting a tuning run on a connected drive reports success at once. Abort resets the
        /// state to idle and returns whether the drive is known.
        /// </summary>
        public static bool M2YasAdj_AbortAdj(IntPtr handle) { var d = Of(handle); if (d != null) d.Adj = AdjState.Idle; return d != null; }
        public static bool M2YasAdj_OnSlaveLost(IntPtr handle) => M2YasAdj_AbortAdj(handle);
        public static AdjState M2YasAdj_GetAdjState(IntPtr handle) => Of(handle)?.Adj ?? AdjState.Idle;
        public static AdjErrorCode M2YasAdj_GetErrorCode(IntPtr handle) => AdjErrorCode.None;
        public static bool M2WiseAdj_Start(IntPtr handle, ref WiseAdj.AdjParam param) { var d = Of(handle); if (d == null || !d.Connected) return false; d.Adj = AdjState.Succeed; return true; }
        public static void M2WiseAdj_StopWhenAbnormal(IntPtr handle) => M2YasAdj_AbortAdj(handle);
        public static void M2WiseAdj_StopWhenNormal(IntPtr handle) => M2YasAdj_AbortAdj(handle);
        public static bool M2WiseAdj_OnAdjEnd(IntPtr handle) => Of(handle) != null;
        public static void M2WiseAdj_OnSlaveLost(IntPtr handle) => M2YasAdj_AbortAdj(handle);
        public static AdjState M2WiseAdj_GetState(IntPtr handle) => M2YasAdj_GetAdjState(handle);
        public static AdjErrorCode M2WiseAdj_GetErrorCode(IntPtr handle) => AdjErrorCode.None;
        public static int M2WiseAdj_GetInertia(IntPtr handle) => 0;
        public static int M2WiseAdj_GetLoad(IntPtr handle) => 0;
        public static int M2WiseAdj_GetFriction(IntPtr handle) => 0;
        public static int M2WiseAdj_GetFrequence(IntPtr handle) => 0;
        public static void M2WiseAdj_AddParam(IntPtr handle, IntPtr param) { }
        public static void M2WiseAdj_ReleaseParams(IntPtr handle) { }
        public static void M2WiseAdj_SaveParam_PRM_WR(IntPtr handle) { }
        public static void M2WiseAdj_SaveParam_PPRM_WR(IntPtr handle) { }
        public static void M2WiseAdj_RefreshValue(IntPtr handle) { }
        public static bool M2WiseAdj_GetParamValue(IntPtr handle, IntPtr param, ref int value) => Read(handle, (ParamBlock*)param, out value);
        public static void M2WiseAdj_SetParamValue(IntPtr handle, IntPtr param, int value) => Write(handle, (ParamBlock*)param, value);
        public static void M2WiseAdj_SetParamReadyHook(IntPtr handle, IntPtr hook, IntPtr data) { }
        public static void M2WiseAdj_ReleaseHook(IntPtr handle) { }
        public static bool M2WiseReg_RefreshInfo(IntPtr handle) => Of(handle)?.Connected == true;
        public static RigisterState M2WiseReg_GetRefreshState(IntPtr handle) => RigisterState.RIGISTER_SUCCEED;
        /// <summary>
        /// The 16-bit address is widened and passed on; the address is not used either way.
        /// </summary>
        public static bool M2WiseReg_Register(IntPtr handle, int remain, ushort customerAddr) => M2WiseReg_RegisterEx(handle, remain, customerAddr);
        /// <summary>
        /// The hours are stored as given, with no range check, and need a known, connected drive.
        /// </summary>
        public static bool M2WiseReg_RegisterEx(IntPtr handle, int remain, uint customerAddr) { var d = Of(handle); if (d == null || !d.Connected) return false; d.RemainHours = remain; return true; }
        public static RigisterState M2WiseReg_GetRigisterState(IntPtr handle) => Of(handle) == null ? RigisterState.RIGISTER_INVALID : RigisterState.RIGISTER_SUCCEED;
        /// <summary>
        /// Before any registration this reports 65535.
        /// </summary>
        public static bool M2WiseReg_GetRemainTime(IntPtr handle, ref int remainTime) { var d = Of(handle); if (d == null) return false; remainTime = d.RemainHours; return true; }
        public static IntPtr M2WiseReg_GetFirmwareInfo(IntPtr handle) => Text(string.Empty);
    }
}

/*
 * Exposes live PLC monitoring data, gated by EnterMonitor: while it is false, the lists, elapsed
 * times and queue members return null, 0 or an empty string. PlcInfos is built lazily. It merges
 * the access variables from every configured PLC project by alias, then binds each alias to the
 * same-named non-public field on each of the four executor input objects. GlobalInfos is built
 * lazily from the public static "Global_" properties of each PLC's GlobalVars class in the PLC
 * assembly. Once a list is built, later reads reuse it. The scan and stats perf members forward to
 * the executor's three perf counters without the gate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Threading;
using Bravevia.Phoenix.Plc.Tc6ToCSharp;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.Plc {
    public class Monitor {
        /// <summary>
        /// One merged access variable, keyed by its alias Path, with the generated declaration
        /// names and the accumulated direction flags.
        /// </summary>
        private class ReferInfo {
            internal PlcIO IO { get; set; }
            public ReferInfo (string path, string declareName, string declareNameIn, string declareNameOut, string declareField, PlcIO io) {
                Path = path;
                DeclareName = declareName;
                DeclareNameIn = declareNameIn;
                DeclareNameOut = declareNameOut;
                DeclareField = declareField;
                IO = io;
            }
            public string Path { get; set; }
            public string DeclareName { get; set; }
            public string DeclareNameIn { get; set; }
            public string DeclareNameOut { get; set; }
            public string DeclareField { get; set; }
            /// <summary>
            /// RW counts as readable, and so does any IO that carries the R flag. After merging a
            /// read-only entry with a default (W) entry, IO is R|W, so CanRead and CanWrite are
            /// both true.
            /// </summary>
            public bool CanRead { get { return IO.HasFlag (PlcIO.R) || IO.HasFlag (PlcIO.RW); } }
            public bool CanWrite { get { return IO.HasFlag (PlcIO.W) || IO.HasFlag (PlcIO.RW); } }
        }
        /// <summary>
        /// Monitor view of one alias: a lazily resolved accessor for its path value, plus up to
        /// four reflected fields that read the alias from the executor's live input objects.
        /// </summary>
        public class PlcInfo {
            private Bravevia.Phoenix.Framework.MemberAccessor accessor;
            private FieldInfo realtimeField;
            private FieldInfo criticalField;
            private FieldInfo normalField;
            private FieldInfo idleField;
            private FieldInfo majorInField;
            private FieldInfo majorOutField;
            public PlcInfo (string path, bool isMajor, FieldInfo realtimeField, FieldInfo criticalField, FieldInfo normalField, FieldInfo idleField, FieldInfo majorInField, FieldInfo majorOutField, bool canRead, bool canWrite) {
                this.realtimeField = realtimeField;
                this.criticalField = criticalField;
                this.normalField = normalField;
                this.idleField = idleField;
                this.majorInField = majorInField;
                this.majorOutField = majorOutField;
                Path = path;
                IsMajor = isMajor;
                CanRead = canRead;
                CanWrite = canWrite;
                // Level gets one flag for each input object on which the field was found. For
                // example, fields found only on the realtime and normal inputs give
                // Realtime|Normal, and no fields found leaves Level at its default.
                if (this.realtimeField != null) Level |= NetworkLevel.Realtime;
                if (this.criticalField != null) Level |= NetworkLevel.Critical;
                if (this.normalField != null) Level |= NetworkLevel.Normal;
                if (this.idleField != null) Level |= NetworkLevel.Idle;
            }
            public bool IsMajor { get; set; }
            public string Path { get; set; }
            public bool CanRead { get; set; }
            public bool CanWrite { get; set; }
            /// <summary>
            /// Null is returned in three cases: no accessor exists for Path, GetMemberValue reports
            /// failure, or GetMemberValue throws. A real null value looks the same to callers.
            /// </summary>
            public object Value {
                get {
                    // A failed lookup leaves accessor null, so every later read tries GetAccessor
                    // again.
                    if (accessor == null)
                        accessor = Bravevia.Phoenix.Framework.Phoenix.GetAccessor (Path);
                    if (accessor == null) return null;
                    try {
                        object value = null;
                        if (!accessor.GetMemberValue (out value))
                            return null;
                        return value;
                    } catch {
                        return null;
                    }
                }
            }
            public object RealtimeValue {
                get {
                    if (realtimeField == null)
                        return null;
                    try {
                        // The field is read from the executor's current input object on each call,
                        // so the value is live rather than a copy taken at build time. Any
                        // reflection exception becomes null.
                        return realtimeField.GetValue (PLCExecuter.Instance.RealtimeInput);
                    } catch {
                        return null;
                    }
                }
            }
            public object CritialValue {
                get {
                    if (criticalField == null)
                        return null;
                    try {
                        return criticalField.GetValue (PLCExecuter.Instance.CriticalInput);
                    } catch {
                        return null;
                    }
                }
            }
            public object NormalValue {
                get {
                    if (normalField == null)
                        return null;
                    try {
                        return normalField.GetValue (PLCExecuter.Instance.NormalInput);
                    } catch {
                        return null;
                    }
                }
            }
            public object IdleValue {
                get {
                    if (idleField == null)
                        return null;
                    try {
                        return idleField.GetValue (PLCExecuter.Instance.IdleInput);
                    } catch {
                        return null;
                    }
                }
            }
            /// <summary>
            /// Kept for callers only; the value is null whatever the state.
            /// </summary>
            [Obsolete]
            public object MajorInValue {
                get { return null; }
            }
            [Obsolete]
            public object MajorOutValue {
                get { return null; }
            }
            public NetworkLevel Level { get; private set; }
        }
        /// <summary>
        /// A global PLC variable exposed through a public static property, with a display path of
        /// the form PLC.&lt;plc&gt;.&lt;name&gt;.
        /// </summary>
        public class GlobalInfo {
            private PropertyInfo pi;
            public GlobalInfo (string path, PropertyInfo propertyInfo) {
                Path = path;
                pi = propertyInfo;
            }
            public string Path { get; set; }
            public object Value {
                get {
                    if (pi == null)
                        return null;
                    try {
                        // A null target is passed because the property is static. Exceptions from
                        // the getter are turned into null.
                        return pi.GetValue (null, null);
                    } catch {
                        return null;
                    }
                }
            }
        }
        /// <summary>
        /// Monitoring switch; the gated getters below check it on every read.
        /// </summary>
        private bool enterMonitor = false;
        public bool EnterMonitor {
            get {
                return enterMonitor;
            }
            set {
                enterMonitor = value;
            }
        }

        #region PlcInfos
        private List<PlcInfo> plcInfos;
        /// <summary>
        /// If building the list throws, the getter returns null and plcInfos stays null, so the
        /// next read with the gate open tries again. A successful build, even an empty one, is kept
        /// from then on.
        /// </summary>
        public List<PlcInfo> PlcInfos {
            get {
                if (!EnterMonitor) return null;
                try {
                    if (plcInfos == null) {
                        plcInfos = InitPlcInfos ();
                    }
                    return plcInfos;
                } catch {
                    return null;
                }
            }
        }
        /// <summary>
        /// Each ReferInfo is resolved against the runtime types of the four input objects. The
        /// field named DeclareField is looked up as a non-public instance field, and a type that
        /// lacks it yields a null FieldInfo for that level. Every entry gets IsMajor true and null
        /// major-in and major-out fields.
        /// </summary>
        private List<PlcInfo> InitPlcInfos () {
            List<PlcInfo> pisResult = new List<PlcInfo> ();
            // This call runs first so that the alias list, including any '#' replacements it
            // makes, is final before the fields are looked up.
            List<ReferInfo> refInfos = GetPlcRefers ();
            Type realtimeType = PLCExecuter.Instance.RealtimeInput.GetType ();
            Type critialType = PLCExecuter.Instance.CriticalInput.GetType ();
            Type normalType = PLCExecuter.Instance.NormalInput.GetType ();
            Type idleType = PLCExecuter.Instance.IdleInput.GetType ();
            FieldInfo fiRealtime = null;
            FieldInfo fiCritical = null;
            FieldInfo fiNormal = null;
            FieldInfo fiIdle = null;
            FieldInfo majorInFieldInfo = null;
            FieldInfo majorOutFieldInfo = null;
            bool isMajor = true;
            foreach (ReferInfo refInfo in refInfos) {
                fiRealtime = realtimeType.GetField (refInfo.DeclareField, BindingFlags.NonPublic | BindingFlags.Instance);
                fiCritical = critialType.GetField (refInfo.DeclareField, BindingFlags.NonPublic | BindingFlags.Instance);
                fiNormal = normalType.GetField (refInfo.DeclareField, BindingFlags.NonPublic | BindingFlags.Instance);
                fiIdle = idleType.GetField (refInfo.DeclareField, BindingFlags.NonPublic | BindingFlags.Instance);
                pisResult.Add (new PlcInfo (refInfo.Path, isMajor, fiRealtime, fiCritical, fiNormal, fiIdle, majorInFieldInfo, majorOutFieldInfo, refInfo.CanRead, refInfo.CanWrite));
            }
            return pisResult;
        }
        /// <summary>
        /// Walks every PLC path, then each configuration's access variables. Variables whose alias
        /// PLC.IsPrefix_PLC accepts are skipped. The others are merged into one ReferInfo per
        /// alias, with their direction flags combined.
        /// </summary>
        private List<ReferInfo> GetPlcRefers () {
            List<ReferInfo> refers = new List<ReferInfo> ();
            string prefix = "Refer";
            foreach (string plcPath in PLCExecuter.Instance.PlcList) {
                projectInstancesConfiguration[] configs = Program.GetProject (plcPath).instances.configurations;
                foreach (var config in configs) {
                    if (config.accessVars != null && config.accessVars.accessVariable != null) {
                        varListAccessAccessVariable[] allReferVariables = config.accessVars.accessVariable;
                        foreach (varListAccessAccessVariable variable in allReferVariables) {
                            if (PLC.IsPrefix_PLC (variable.alias))
                                continue;
                            // The direction defaults to W. It becomes R or RW only when direction
                            // is specified as readOnly or readWrite; any other specified value
                            // keeps W.
                            PlcIO io = PlcIO.W;
                            if (variable.directionSpecified) {
                                switch (variable.direction) {
                                    case accessType.readOnly:
                                        io = PlcIO.R;
                                        break;
                                    case accessType.readWrite:
                                        io = PlcIO.RW;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            // Every '#' in the alias is replaced with the global prefix, not just
                            // the leading one. The alias is written back into the project's
                            // variable object, and the replaced form is the one used as the
                            // ReferInfo Path.
                            if (variable.alias.StartsWith ("#")) {
                                variable.alias = variable.alias.Replace ("#", PLC.GetPrefix_G ());
                            }
                            string referName = CompilerHelper.GenerateName (variable.alias);
                            // With a generated name N, the names become Refer_N for the
                            // declaration, refer_N_In and refer_N_Out for the in and out names,
                            // and refer_N for the field that InitPlcInfos looks up.
                            string declareName = string.Format ("{0}_{1}", prefix, referName);
                            string declareNameIn = string.Format ("{0}_{1}_In", prefix.ToLower (), referName);
                            string declareNameOut = string.Format ("{0}_{1}_Out", prefix.ToLower (), referName);
                            string declareField = string.Format ("{0}_{1}", prefix.ToLower (), referName);
                            // The duplicate check uses exact, case-sensitive string equality on
                            // the replaced alias. A later occurrence only adds its IO flag; the
                            // names from the first occurrence are kept.
                            ReferInfo exists = refers.FirstOrDefault (i => i.Path.Equals (variable.alias));
                            if (exists != null) {                // add io
                                if (!exists.IO.HasFlag (io))
                                    exists.IO |= io;
                            } else {                             // first add
                                refers.Add (new ReferInfo (variable.alias, declareName, declareNameIn, declareNameOut, declareField, io));
                            }
                        }
                    }
                }
            }
            return refers;
        }
        #endregion

        #region GlobalInfos
        private List<GlobalInfo> globalDatas;
        public List<GlobalInfo> GlobalInfos {
            get {
                // Same lazy, gated and cached pattern as PlcInfos. An exception here, for example
                // from loading the assembly or enumerating its types, returns null and allows a
                // retry on the next read.
                if (!EnterMonitor) return null;
                try {
                    if (globalDatas == null) {
                        globalDatas = InitGlobalInfos ();
                    }
                    return globalDatas;
                } catch {
                    return null;
                }
            }
        }
        /// <summary>
        /// Loads the PLC assembly and, for each type, checks it against every PLC path's expected
        /// class name. The matching class's public static properties that start with "Global_"
        /// become GlobalInfo entries.
        /// </summary>
        private List<GlobalInfo> InitGlobalInfos () {
            List<GlobalInfo> gisResult = new List<GlobalInfo> ();
            // A missing assembly returns an empty, non-null list. The getter caches that list, so
            // an assembly that appears later is not picked up.
            if (!File.Exists (PLCExecuter.Instance.PlcDllPath))
                return gisResult;
            string globalClassPrefix = "Global_";
            string csPlcPrefix = "CSPLC_";
            string plcName = null;
            string globalClassName = null;
            Assembly asm = Assembly.LoadFrom (PLCExecuter.Instance.PlcDllPath);
            string fullPath = null;
            foreach (Type type in asm.GetTypes ()) {
                foreach (string plcPath in PLCExecuter.Instance.PlcList) {
                    plcName = Path.GetFileNameWithoutExtension (plcPath);
                    // The class name is built from the PLC file name without its extension, for
                    // example CSPLC_Line1.GlobalVars for a file named Line1. The comparison with
                    // the type's FullName is exact.
                    globalClassName = string.Format ("{0}{1}.{2}", csPlcPrefix, plcName, "GlobalVars");
                    if (type.FullName.Equals (globalClassName)) {
                        PropertyInfo[] pis = type.GetProperties (BindingFlags.Public | BindingFlags.Static);
                        foreach (PropertyInfo pi in pis) {
                            if (pi.Name.StartsWith (globalClassPrefix)) {
                                // The "Global_" prefix is removed from the property name. For
                                // example, property Global_Speed on PLC Line1 gives the path
                                // PLC.Line1.Speed.
                                fullPath = string.Format ("PLC.{0}.{1}", plcName, pi.Name.Remove (0, globalClassPrefix.Length));
                                gisResult.Add (new GlobalInfo (fullPath, pi));
                            }
                        }
                    }
                }
            }
            return gisResult;
        }
        #endregion

        #region TimerPerfs
        /// <summary>
        /// These three elapsed-time getters return 0.0 while monitoring is off and otherwise
        /// forward the executor's current value.
        /// </summary>
        public double CriticalElapsedTime {
            get {
                if (!EnterMonitor) return 0.0;
                return PLCExecuter.Instance.CriticalElapsedTime;
            }
        }
        public double NormalElapsedTime {
            get {
                if (!EnterMonitor) return 0.0;
                return PLCExecuter.Instance.NormalElapsedTime;
            }
        }
        public double IdleElapsedTime {
            get {
                if (!EnterMonitor) return 0.0;
                return PLCExecuter.Instance.IdleElapsedTime;
            }
        }
        /// <summary>
        /// Turns scan statistics on or off for all three counters at once. The latest elapsed time
        /// keeps updating either way.
        /// </summary>
        public bool EnableTimerScanPerf {
            set {
                PLCExecuter.Instance.CriticalPerfCounter.CurrentScanPerf.IsEnabled = value;
                PLCExecuter.Instance.NormalPerfCounter.CurrentScanPerf.IsEnabled = value;
                PLCExecuter.Instance.IdlePerfCounter.CurrentScanPerf.IsEnabled = value;
            }
        }
        /// <summary>
        /// Only a true assignment has an effect. It clears the scan statistics of all three
        /// counters; false does nothing.
        /// </summary>
        public bool ResetTimerScanPerf {
            set {
                if (value) {
                    PLCExecuter.Instance.CriticalPerfCounter.CurrentScanPerf.Reset ();
                    PLCExecuter.Instance.NormalPerfCounter.CurrentScanPerf.Reset ();
                    PLCExecuter.Instance.IdlePerfCounter.CurrentScanPerf.Reset ();
                }
            }
        }
        public double CriticalScanPerfOverflowTime {
            get {
                return PLCExecuter.Instance.CriticalPerfCounter.CurrentScanPerf.OverflowTime;
            }
            set {
                PLCExecuter.Instance.CriticalPerfCounter.CurrentScanPerf.OverflowTime = value;
            }
        }
        public byte[] CriticalScanPerfReportBuffer {
            get {
                return PLCExecuter.Instance.CriticalPerfCounter.CurrentScanPerf.ReportBuffer;
            }
        }
        public double NormalScanPerfOverflowTime {
            get {
                return PLCExecuter.Instance.NormalPerfCounter.CurrentScanPerf.OverflowTime;
            }
            set {
                PLCExecuter.Instance.NormalPerfCounter.CurrentScanPerf.OverflowTime = value;
            }
        }
        public byte[] NormalScanPerfReportBuffer {
            get {
                return PLCExecuter.Instance.NormalPerfCounter.CurrentScanPerf.ReportBuffer;
            }
        }
        public double IdleScanPerfOverflowTime {
            get {
                return PLCExecuter.Instance.IdlePerfCounter.CurrentScanPerf.OverflowTime;
            }
            set {
                PLCExecuter.Instance.IdlePerfCounter.CurrentScanPerf.OverflowTime = value;
            }
        }
        public byte[] IdleScanPerfReportBuffer {
            get {
                return PLCExecuter.Instance.IdlePerfCounter.CurrentScanPerf.ReportBuffer;
            }
        }
        /// <summary>
        /// True clears the previous run and then enables collection, so a new run of Count samples
        /// starts. False only disables collection and keeps the collected data readable.
        /// </summary>
        public bool EnableCriticalStatsPerf {
            set {
                if (value) {
                    PLCExecuter.Instance.CriticalPerfCounter.CurrentStatsPerf.Reset ();
                }
                PLCExecuter.Instance.CriticalPerfCounter.CurrentStatsPerf.IsEnabled = value;
            }
        }
        /// <summary>
        /// The number of samples a stats run collects before it stops accepting more; it is also
        /// the divisor for Progress and for the overflow percentage.
        /// </summary>
        public int CriticalStatsPerfCount {
            get {
                return PLCExecuter.Instance.CriticalPerfCounter.CurrentStatsPerf.Count;
            }
            set {
                PLCExecuter.Instance.CriticalPerfCounter.CurrentStatsPerf.Count = value;
            }
        }
        public double CriticalStatsPerfOverflowTime {
            get {
                return PLCExecuter.Instance.CriticalPerfCounter.CurrentStatsPerf.OverflowTime;
            }
            set {
                PLCExecuter.Instance.CriticalPerfCounter.CurrentStatsPerf.OverflowTime = value;
            }
        }
        public int CriticalStatsPerfProgress {
            get {
                return PLCExecuter.Instance.CriticalPerfCounter.CurrentStatsPerf.Progress;
            }
        }
        public byte[] CriticalStatsPerfReportBuffer {
            get {
                return PLCExecuter.Instance.CriticalPerfCounter.CurrentStatsPerf.ReportBuffer;
            }
        }
        public bool EnableNormalStatsPerf {
            set {
                if (value) {
                    PLCExecuter.Instance.NormalPerfCounter.CurrentStatsPerf.Reset ();
                }
                PLCExecuter.Instance.NormalPerfCounter.CurrentStatsPerf.IsEnabled = value;
            }
        }
        public int NormalStatsPerfCount {
            get {
                return PLCExecuter.Instance.NormalPerfCounter.CurrentStatsPerf.Count;
            }
            set {
                PLCExecuter.Instance.NormalPerfCounter.CurrentStatsPerf.Count = value;
            }
        }
        public double NormalStatsPerfOverflowTime {
            get {
                return PLCExecuter.Instance.NormalPerfCounter.CurrentStatsPerf.OverflowTime;
            }
            set {
                PLCExecuter.Instance.NormalPerfCounter.CurrentStatsPerf.OverflowTime = value;
            }
        }
        public int NormalStatsPerfProgress {
            get {
                return PLCExecuter.Instance.NormalPerfCounter.CurrentStatsPerf.Progress;
            }
        }
        public byte[] NormalStatsPerfReportBuffer {
            get {
                return PLCExecuter.Instance.NormalPerfCounter.CurrentStatsPerf.ReportBuffer;
            }
        }
        public bool EnableIdleStatsPerf {
            set {
                if (value) {
                    PLCExecuter.Instance.IdlePerfCounter.CurrentStatsPerf.Reset ();
                }
                PLCExecuter.Instance.IdlePerfCounter.CurrentStatsPerf.IsEnabled = value;
            }
        }
        public int IdleStatsPerfCount {
            get {
                return PLCExecuter.Instance.IdlePerfCounter.CurrentStatsPerf.Count;
            }
            set {
                PLCExecuter.Instance.IdlePerfCounter.CurrentStatsPerf.Count = value;
            }
        }
        public double IdleStatsPerfOverflowTime {
            get {
                return PLCExecuter.Instance.IdlePerfCounter.CurrentStatsPerf.OverflowTime;
            }
            set {
                PLCExecuter.Instance.IdlePerfCounter.CurrentStatsPerf.OverflowTime = value;
            }
        }
        public int IdleStatsPerfProgress {
            get {
                return PLCExecuter.Instance.IdlePerfCounter.CurrentStatsPerf.Progress;
            }
        }
        public byte[] IdleStatsPerfReportBuffer {
            get {
                return PLCExecuter.Instance.IdlePerfCounter.CurrentStatsPerf.ReportBuffer;
            }
        }
        #endregion

        #region Other
        /// <summary>
        /// Both queue members are gated and read the major dispatcher's queue on each call.
        /// </summary>
        public int QueueCount {
            get {
                if (!EnterMonitor) return 0;
                return PLCExecuter.Instance.MajorDispatcher.QueueCount;
            }
        }
        public string SnapshotMajorQueue {
            get {
                if (!EnterMonitor) return string.Empty;
                return PLCExecuter.Instance.MajorDispatcher.SnapshotMajorQueue ();
            }
        }
        #endregion
    }
}

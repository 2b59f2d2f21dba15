/*
 * Turns one deserialized PLCopen TC6 project at a time into C# source text and appends it to a
 * builder shared across files. GetProject reads the XML. Build gathers the file's access
 * variables, global variables, function blocks and programs into curProgram, lets each block and
 * program generate its own code, then assembles the namespace through GetFileSource and its
 * helpers. The static members (FileName, NamespaceName, curProgram, mappingNo, RTPLCData) are read
 * by these methods and by the generating classes. curProgram is replaced for every file, while
 * mappingNo and RTPLCData are reset only when the builder is still empty. BuildRTPLC reads
 * curProgram, so it belongs after Build of the same file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    /// <summary>
    /// Core of the converter: reads one PLCopen TC6 file and writes its C# source. Each file becomes the namespace
    /// CSPLC_&lt;file&gt; with GlobalVars (static Global_&lt;name&gt; properties), one &lt;level&gt;ReferVars class per scan level
    /// (the names the variables' CallName uses), one class per function block and level, one class per program
    /// and the entry class CSPlc (IPLC) that PLCEntity loads.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Built once for the project type and reused by every GetProject call, since constructing
        /// an XmlSerializer generates serialization code each time.
        /// </summary>
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(project));
        /// <summary>
        /// The order of this array fixes the order in which GetFileSource writes the four ReferVars
        /// classes and each block's four level classes. Build also tests membership in it to tell a
        /// single level from a combined or empty one.
        /// </summary>
        static readonly NetworkLevel[] levels = { NetworkLevel.Idle, NetworkLevel.Normal, NetworkLevel.Critical, NetworkLevel.Realtime };

        /// <summary>The file being converted.</summary>
        internal static PlcProgram curProgram;

        /// <summary>
        /// Replaced with a fresh instance only when Build starts on an empty builder, so it spans
        /// all files of one build.
        /// </summary>
        internal static RTPLCData RTPLCData = new RTPLCData();

        /// <summary>
        /// Set by Build to the file name without directory or extension; the exception classes put
        /// it into their messages as &lt;FileName&gt;.plc.
        /// </summary>
        public static string FileName { get; private set; }

        /// <summary>
        /// CSPLC_ plus FileName; e.g. a file Line1.plc gives the namespace CSPLC_Line1.
        /// </summary>
        public static string NamespaceName { get; private set; }

        /// <summary>
        /// Base name for the generated Resources class; when it is null, SourceHeader falls back to
        /// Plc.Properties.Resources.
        /// </summary>
        public static string ResourceFilePath { get; set; }

        /// <summary>Line of the generated source (from 1) -> place in the PLC file it was made from.</summary>
        internal static Dictionary<int, string> mappingNo = new Dictionary<int, string>();

        /// <summary>Reads a PLCopen file; null (and an error entry) when it cannot be read.</summary>
        public static project GetProject(string fileName)
        {
            // Any failure, from a missing file to XML that does not match the project classes,
            // ends in the catch below.
            try
            {
                using (var stream = File.OpenRead(fileName))
                {
                    return (project)serializer.Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                PLC.Error(string.Format("PLC: {0} {1}", fileName, PLC.GetExceptionMessage(ex)));
                return null;
            }
        }

        /// <summary>
        /// Converts one file and appends its source to sb. False (with the error logged) when the file has errors;
        /// then nothing is appended.
        /// </summary>
        public static bool Build(KeyValuePair<string, project> file, StringBuilder sb)
        {
            // The generating classes read these statics during the whole conversion, so they are
            // set before anything else; curProgram starts empty for every file.
            FileName = Path.GetFileNameWithoutExtension(file.Key);
            NamespaceName = "CSPLC_" + FileName;
            curProgram = new PlcProgram();
            // An empty builder marks the first file of a build. Only then are the line map and
            // RTPLC data cleared, so with several files they accumulate across calls that share
            // one builder.
            if (sb.Length == 0)
            {
                mappingNo.Clear();
                RTPLCData = new RTPLCData();
            }
            try
            {
                var proj = file.Value;
                // Missing instances, configuration lists or variable lists become empty arrays, so
                // a file without them simply adds nothing.
                foreach (var conf in proj.instances?.configurations ?? new projectInstancesConfiguration[0])
                {
                    foreach (var accessVar in conf.accessVars?.accessVariable ?? new varListAccessAccessVariable[0])
                    {
                        // Access variables for which GetAccessorVarObsolete returns true are left
                        // out entirely.
                        if (accessVar.GetAccessorVarObsolete())
                            continue;
                        // The trimmed alias, passed through PLC.TransferToPrefix_G, is written
                        // back into the access variable and used as the key in Compiler.TypeItems.
                        // A repeated alias overwrites the earlier entry instead of failing.
                        accessVar.alias = PLC.TransferToPrefix_G(accessVar.alias.Trim());
                        Compiler.TypeItems[accessVar.alias] = new TypeItem(accessVar);
                    }
                    foreach (var vl in conf.globalVars ?? new varList[0])
                    {
                        // Globals are keyed by name across all configurations and lists. A second
                        // variable of the same name makes Add throw, and the catch turns that into
                        // a false result.
                        foreach (var v in vl?.variable ?? new varListPlainVariable[0])
                            curProgram.GlobalVars.Add(v.name, new GlobalVar(v));
                    }
                }

                // Pous for which GetPouDisable returns true are dropped before any class is made;
                // pou types other than functionBlock and program are not converted here.
                var pous = (proj.types?.pous ?? new projectTypesPou[0]).Where(p => !p.GetPouDisable()).ToList();
                // Every function block is registered in FBs before any of them generates code, so
                // during generation the table already holds every enabled block of the file,
                // whatever their order in the XML. A repeated ClassName makes Add throw.
                foreach (var pou in pous.Where(p => p.pouType == pouType.functionBlock))
                {
                    var fb = new FunctionBlock(pou);
                    curProgram.FBs.Add(fb.ClassName, fb);
                }
                foreach (var fb in curProgram.FBs.Values)
                    fb.GenerateFunctionBlockCode();
                // Programs are generated after all blocks and kept in Modules in file order, which
                // later fixes the module_0, module_1, ... fields and the call order of CSPlc.
                foreach (var pou in pous.Where(p => p.pouType == pouType.program))
                {
                    var module = new Module(pou);
                    module.GenerateModuleCode();
                    curProgram.Modules.Add(module);
                }
                // A variable used from a network without a single level is reached through NormalReferVars.
                foreach (var rv in curProgram.ReferVars.Values)
                {
                    // The writer selects variables with HasFlag, so adding Normal keeps the
                    // existing flags. For example, 0 becomes Normal, and Idle|Critical (5) becomes
                    // 7, so the variable then appears in the Idle, Normal and Critical classes.
                    if (!levels.Contains(rv.TargetNetworkLevel))
                        rv.TargetNetworkLevel |= NetworkLevel.Normal;
                }

                // The using directives and the Resources class are written once, ahead of the
                // first file's namespace.
                if (sb.Length == 0)
                    sb.AppendLine(SourceHeader());
                // Appending is the last step, so an exception in any earlier step leaves the
                // builder unchanged.
                Append(sb, GetFileSource(), FileName);
                return true;
            }
            catch (Exception ex)
            {
                // The full exception text goes both to the compile report and to the PLC error
                // log.
                Compiler.GenerateCompileInfo("Error:{0}", ex.ToString());
                PLC.Error("PLC: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Networks of the Realtime level run in the controller's RTPLC, which takes them as IL text from its own
        /// compiler. That compiler is part of the device and is not here, so no IL and no RTPLC variables are made;
        /// such networks are reported.
        /// </summary>
        public static void BuildRTPLC(project proj, IMapping mapping)
        {
            // Reads the programs of curProgram, so it reports only on the file handled by the
            // latest Build. A network is reported when its Level equals Realtime.
            foreach (var module in curProgram.Modules)
            {
                foreach (var network in module.Networks.Values.Where(n => n.Level == NetworkLevel.Realtime))
                    PLC.Warning(string.Format("PLC: {0}.plc, Module: {1}, Network: {2}: Realtime networks run only in the controller's RTPLC", FileName, module.PouName, network.BodyName));
            }
        }

        static void Append(StringBuilder sb, string text, string place)
        {
            // The count of line breaks already in the builder, plus one, is the number of the
            // first line the text will occupy. An empty builder gives 1, and after 5 complete
            // lines the text starts at 6. Header lines get no entry, since they are appended
            // directly.
            int line = sb.ToString().Count(c => c == '\n') + 1;
            // One entry for each piece of the split, each mapped to the same place; this includes
            // an empty trailing piece when the text ends with a line break.
            foreach (var _ in text.Split('\n'))
                mappingNo[line++] = place;
            sb.AppendLine(text);
        }

        static string SourceHeader()
        {
            // GetFileNameWithoutExtension drops the directory and the last extension, so the
            // default Plc.Properties.Resources.resources becomes Plc.Properties.Resources.
            string baseName = Path.GetFileNameWithoutExtension(ResourceFilePath ?? "Plc.Properties.Resources.resources");
            // This is a verbatim string, so doubled quotes become single ones and baseName lands
            // inside the ResourceManager's string literal. The manager is created on first use and
            // reads from the generated assembly.
            return @"using System;
using System.Text;
using System.Collections.Generic;
using Bravevia.Phoenix.Plc;
using Bravevia.Phoenix.Plc.Tc6ToCSharp;

namespace CSPLC.Properties
{
    internal static class Resources
    {
        static System.Resources.ResourceManager resourceMan;
        public static System.Globalization.CultureInfo Culture { get; set; }
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager(""" + baseName + @""", typeof(Resources).Assembly);
                return resourceMan;
            }
        }
    }
}";
        }

        /// <summary>
        /// Writes the file's pieces inside one namespace: GlobalVars, the ReferVars classes in
        /// levels order, every function block once per level, each program, then the CSPlc entry
        /// class.
        /// </summary>
        static string GetFileSource()
        {
            var sb = new StringBuilder();
            sb.AppendLine("namespace " + NamespaceName + "\n{");
            sb.AppendLine("public static class GlobalVars\n{");
            foreach (var g in curProgram.GlobalVars.Values)
            {
                // Each global becomes a private static field holding its initial value, plus a
                // public property that reads and writes that field.
                sb.AppendLine(string.Format("private static {0} {1} = {2};", g.Type, g.PrivateDeclareName, g.Value));
                sb.AppendLine(string.Format("public static {0} {1} {{ get {{ return {2}; }} set {{ {2} = value; }} }}", g.Type, g.DeclareName, g.PrivateDeclareName));
            }
            sb.AppendLine("}");
            foreach (var level in levels)
            {
                // The class name comes from the enum's text, e.g. NormalReferVars.
                sb.AppendLine(string.Format("public static class {0}ReferVars\n{{", level));
                // Every ReferVars class repeats all globals as forwarding properties, so code of
                // one level reaches globals and referenced paths through a single class.
                foreach (var g in curProgram.GlobalVars.Values)
                    sb.AppendLine(string.Format("public static {0} {1} {{ get {{ return GlobalVars.{1}; }} set {{ GlobalVars.{1} = value; }} }}", g.Type, g.DeclareName));
                // A flag test, not equality: a variable with Normal|Idle is written into both
                // NormalReferVars and IdleReferVars.
                foreach (var rv in curProgram.ReferVars.Values.Where(r => r.TargetNetworkLevel.HasFlag(level)))
                {
                    // Non-shared variables go through the singleton of that level's Input class;
                    // PLC-shared ones use the accessor bodies held in Get and Set.
                    string input = rv.IsPLCShare ? null : string.Format("CSPLC.{0}Input.GetInstance().{1}", level, rv.DeclareName);
                    // Without PLC share, a getter exists only when CanRead and a setter only when
                    // CanWrite, so a read-only path gives a property without set.
                    string get = rv.IsPLCShare ? rv.Get : rv.CanRead ? "return " + input + ";" : null;
                    string set = rv.IsPLCShare ? rv.Set : rv.CanWrite ? input + " = value;" : null;
                    // For example, Type System.Boolean, DeclareName D, level Idle and read-only
                    // access give: public static System.Boolean D { get { return
                    // CSPLC.IdleInput.GetInstance().D; }  }.
                    sb.AppendLine(string.Format("public static {0} {1} {{ {2} {3} }}", rv.Type, rv.DeclareName,
                        get == null ? "" : "get { " + get + " }", set == null ? "" : "set { " + set + " }"));
                }
                sb.AppendLine("}");
            }
            foreach (var fb in curProgram.FBs.Values)
            {
                // Each block yields four classes, <ClassName>_Idle through <ClassName>_Realtime,
                // each with that level's locals, constructor and initialization.
                foreach (var level in levels)
                    sb.AppendLine(GetFunctionBlockSource(fb, level));
            }
            foreach (var module in curProgram.Modules)
                sb.AppendLine(GetModuleSource(module));
            sb.AppendLine(GetEntrySource());
            sb.AppendLine("}");
            return sb.ToString();
        }

        /// <summary>Members every program and function block class has: debugging objects and network functions.</summary>
        static void AppendBodies(StringBuilder sb, Pou pou)
        {
            sb.AppendLine(string.Format("public Pou {0};", pou.DebuggingName));
            // Every generated class declares its own StringBuilder field named sb.
            sb.AppendLine("System.Text.StringBuilder sb = new System.Text.StringBuilder();");
            foreach (var network in pou.Networks.Values)
            {
                sb.AppendLine(string.Format("public Body {0};", network.DebuggingName));
                // For each network this writes its debug variables, the function holding its logic
                // and its debugging code, in that order.
                sb.AppendLine(network.Ladder.GetDebugVarsString());
                sb.AppendLine(network.GetFunctionString());
                sb.AppendLine(network.GetDebuggingString());
            }
            var module = pou as Module;
            // Only programs have subroutines; for a function block the cast gives null and nothing
            // is written.
            foreach (var sub in module?.Subs.Values ?? Enumerable.Empty<SubRoutine>())
                sb.AppendLine(string.Format("public void {0}()\n{{\n{1}\n}}", sub.Func, string.Join("\n", sub.Ladder.Lines)));
            sb.AppendLine("public void DebugInitialization()\n{\n" + pou.GetDebugVarsInit() + "}");
            // Initiate is forwarded to each local that is a function block instance; other locals
            // are not touched.
            sb.AppendLine("public void Initiate()\n{\n" + LocalLines(pou, v => v is FunctionBlockVar ? v.DeclareName + ".Initiate();" : null) + "}");
            // Stopping the PLC starts its timers, counters and edge detectors afresh; retentive timers (created with a
            // key) and function blocks' own state are kept.
            sb.AppendLine("public void Halt()\n{\n" + LocalLines(pou, v => v is FunctionBlockVar ? v.DeclareName + ".Halt();"
                : v.ExplicitReset && !v.Value.Contains("(FBInfo") || v.Type == "DIF" ? v.DeclareName + " = " + v.Value + ";" : null) + "}");
        }

        static string LocalLines(Pou pou, Func<LocalVar, string> line)
        {
            // Lines for which the selector returns null are dropped, and each kept line gets its
            // own line break. With no matching locals, the method body is empty.
            return string.Concat(pou.LocalVars.Values.Select(line).Where(l => l != null).Select(l => l + "\n"));
        }

        static string GetFunctionBlockSource(FunctionBlock fb, NetworkLevel level)
        {
            var sb = new StringBuilder();
            // The class name joins block and level, e.g. a block class X at level Critical gives
            // X_Critical.
            sb.AppendLine(string.Format("public class {0}_{1} : PlcModuleBase\n{{", fb.ClassName, level));
            sb.AppendLine("PLCExecuter PlcExecuter { get { return PLCExecuter.Instance; } }");
            sb.AppendLine(fb.GetIVarsString());
            sb.AppendLine(fb.GetOVarsString());
            sb.AppendLine(fb.GetOutActionString());
            sb.AppendLine(fb.GetFBLocalVarsString(level));
            sb.AppendLine(fb.GetConstructString(level));
            // FB classes receive FBInfo as the Initialization parameter; program classes declare
            // it as an empty field instead.
            sb.AppendLine("public void Initialization(string FBInfo)\n{\n" + fb.GetFBLocalVarsInit(level) + "}");
            sb.AppendLine(fb.GetENString());
            AppendBodies(sb, fb);
            sb.AppendLine("}");
            return sb.ToString();
        }

        static string GetModuleSource(Module module)
        {
            var sb = new StringBuilder();
            sb.AppendLine(string.Format("public class {0} : PlcModuleBase\n{{", module.ClassName));
            // Every program class declares a static field of its own type.
            sb.AppendLine(string.Format("static {0} instance;", module.ClassName));
            sb.AppendLine("string FBInfo = string.Empty;");
            sb.AppendLine(module.GetModuleLocalVarsString());
            sb.AppendLine(module.GetConstructString());
            sb.AppendLine("public void Initialization()\n{\n" + module.GetModuleLocalVarsInit() + module.GetSubsInit() + "}");
            // Scan and debug entry points exist for Critical, Normal and Idle only; Realtime
            // networks get none.
            sb.AppendLine("public void ScanOnCritical()\n{\n" + module.CriticalFunctionLines + "}");
            sb.AppendLine("public void ScanOnNormal()\n{\n" + module.NormalFunctionLines + "}");
            sb.AppendLine("public void ScanOnIdle()\n{\n" + module.IdleFunctionLines + "}");
            sb.AppendLine("public void DebugOnCritical()\n{\n" + module.DebugOnCriticalFunctionLines + "}");
            sb.AppendLine("public void DebugOnNormal()\n{\n" + module.DebugOnNormalFunctionLines + "}");
            sb.AppendLine("public void DebugOnIdle()\n{\n" + module.DebugOnIdleFunctionLines + "}");
            AppendBodies(sb, module);
            sb.AppendLine("}");
            return sb.ToString();
        }

        static string GetEntrySource()
        {
            // Each name becomes a CSPlc method that calls the method of the same name on every
            // program in turn. Initialization is handled separately because it creates the
            // instances.
            string[] calls = { "Initiate", "Halt", "ScanOnCritical", "ScanOnNormal", "ScanOnIdle", "DebugOnCritical", "DebugOnNormal", "DebugOnIdle", "DebugInitialization" };
            var sb = new StringBuilder();
            sb.AppendLine("public class CSPlc : IPLC\n{");
            sb.AppendLine("static CSPlc instance;");
            // The instance is created on the first call and the same one is returned afterwards.
            sb.AppendLine("public static CSPlc GetInstance()\n{\nif (instance == null)\ninstance = new CSPlc();\nreturn instance;\n}");
            // Fields are named by position (module_0, module_1, ...) in Modules order, which is
            // the order in which programs appear in the file.
            var modules = curProgram.Modules.Select((m, i) => new { m.ClassName, Field = "module_" + i }).ToList();
            modules.ForEach(m => sb.AppendLine(string.Format("{0} {1};", m.ClassName, m.Field)));
            // The forwarding methods use these fields, which stay null until Initialization has
            // run.
            sb.AppendLine("public void Initialization()\n{\n" + string.Concat(modules.Select(m => string.Format("{0} = new {1}();\n", m.Field, m.ClassName))) + "}");
            foreach (var call in calls)
                sb.AppendLine("public void " + call + "()\n{\n" + string.Concat(modules.Select(m => string.Format("{0}.{1}();\n", m.Field, call))) + "}");
            sb.AppendLine("}");
            return sb.ToString();
        }
    }

    /// <summary>What the converter knows of the file being converted.</summary>
    internal class PlcProgram
    {
        /// <summary>
        /// Keyed by the block's ClassName.
        /// </summary>
        internal Dictionary<string, FunctionBlock> FBs = new Dictionary<string, FunctionBlock>();
        internal List<Module> Modules = new List<Module>();
        internal Dictionary<string, GlobalVar> GlobalVars = new Dictionary<string, GlobalVar>();
        /// <summary>
        /// Keyed by the name generated from the path; it may also hold entries copied from
        /// Input.TotalReferVars of earlier files.
        /// </summary>
        internal Dictionary<string, ReferVar> ReferVars = new Dictionary<string, ReferVar>();
        /// <summary>
        /// A set, so adding a path twice keeps one entry.
        /// </summary>
        internal HashSet<string> PreReadPaths = new HashSet<string>();

        internal GlobalVar GetGlobalVarByName(string name)
        {
            GlobalVar g;
            // Null when the name is unknown.
            return GlobalVars.TryGetValue(name, out g) ? g : null;
        }

        /// <summary>A variable reached by a path already seen in this file or in an earlier one.</summary>
        internal ReferVar GetReferVarByName(string name)
        {
            ReferVar rv;
            if (ReferVars.TryGetValue(name, out rv))
                return rv;
            // A variable first seen in another file is taken from the shared Input.TotalReferVars
            // and copied into this file's table, so it is also written into this file's ReferVars
            // classes. The result is null when neither table has it.
            if (Input.TotalReferVars.TryGetValue(name, out rv))
                ReferVars.Add(name, rv);
            return rv;
        }

        internal ReferVar GetReferVarByPath(string path)
        {
            // Looks up the name that CompilerHelper.GenerateName derives from the path.
            return GetReferVarByName(CompilerHelper.GenerateName(path));
        }

        /// <summary>PLC-shared variables (PLC.&lt;file&gt;.&lt;name&gt;) are read from the other file's GlobalVars, the others
        /// through the scan-level Input classes shared by all files.</summary>
        internal void AddReferVar(string name, ReferVar rv)
        {
            // Uses the indexer, so a second add under the same name replaces the first.
            ReferVars[name] = rv;
            if (!rv.IsPLCShare)
                Input.TotalReferVars[name] = rv;
        }

        internal void AddPreReadLine(string path)
        {
            PreReadPaths.Add(path);
        }

        internal AccessorVar GetAccessorVarByPath(string path)
        {
            // Returns the first refer variable with exactly this path that carries an accessor, or
            // null when none does.
            return ReferVars.Values.FirstOrDefault(r => r.Path == path && r.AccessorVar != null)?.AccessorVar;
        }
    }

    /// <summary>What the controller's RTPLC gets from a build: its variables and the IL text of the Realtime networks.</summary>
    [Serializable]
    internal class RTPLCData
    {
        public List<RTPLCVar> Vars = new List<RTPLCVar>();

        /// <summary>
        /// Starts empty; ToString returns only this IL text.
        /// </summary>
        public string IL = string.Empty;

        public override string ToString()
        {
            return IL;
        }
    }
}

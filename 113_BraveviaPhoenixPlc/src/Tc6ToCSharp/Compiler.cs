/*
 * Turns a set of PLC project files into a compiled assembly. GenerateLines loads each project and
 * rejects global variables declared in more than one file. It then has Program build C# source and
 * runtime variable data for each project into one StringBuilder. Compile loads extension
 * instructions, generates the source, serializes the runtime data and hands it to its second
 * overload. That overload writes a resources file, compiles with CodeDom, records errors or
 * success in CompileInfo, and can save the source as a standalone project folder. Static
 * dictionaries and lists carry state between these steps within one process.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Xml;
using Microsoft.CSharp;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Plc.Properties;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public static class Compiler
    {
        public const string PHX_ALIAS = "#";

        static Dictionary<int, string> codetraces = new Dictionary<int, string>();
        static Dictionary<int, string> codetags = new Dictionary<int, string>();
        /// <summary>
        /// Cleared on the first project that builds successfully and never set back to true within
        /// the process.
        /// </summary>
        public static bool IsFirstPlcFile { get; private set; } = true;

        [Obsolete]
        public static void InitConfig()
        {
        }

        [Obsolete]
        public static bool IsCritical(string path)
        {
            return false;
        }

        /// <summary>
        /// These dictionaries are static and are cleared at the start of each GenerateLines call,
        /// so a second call in the same process starts from an empty state.
        /// </summary>
        static Dictionary<string, project> xmlProjectDics = new Dictionary<string, project>();
        /// <summary>
        /// Maps each global variable name to the file name, without directory, that declared it, so
        /// a duplicate can name both files.
        /// </summary>
        static Dictionary<string, string> gvFileDics = new Dictionary<string, string>();
        /// <summary>
        /// Maps each global variable name to the name of its type element; readable by other code
        /// in this assembly.
        /// </summary>
        internal static Dictionary<string, string> globalDics = new Dictionary<string, string>();

        /// <summary>
        /// The first pass loads every file and registers all global variables before any build, so
        /// a duplicate name aborts before anything is generated. The second pass builds each
        /// project in turn. Projects are keyed by file name, so listing a file twice throws from
        /// Dictionary.Add.
        /// </summary>
        public static void GenerateLines(List<string> fileList, string targetDll, IMapping mapping, StringBuilder sb)
        {
            xmlProjectDics.Clear();
            gvFileDics.Clear();
            globalDics.Clear();
            foreach (var fileName in fileList)
            {
                project proj = Program.GetProject(fileName);
                // A file that cannot be loaded as a project aborts the whole run with an
                // error-flagged exception naming the file.
                if (proj == null)
                {
                    throw new UnkownException(string.Format("文件{0}转换出现异常", fileName), CompileFlag.Error);
                }
                xmlProjectDics.Add(fileName, proj);

                foreach (projectInstancesConfiguration conf in proj.instances.configurations)
                {
                    foreach (varList vl in conf.globalVars)
                    {
                        // Configurations without global variable lists are skipped rather than
                        // treated as errors.
                        if (vl == null || vl.variable == null)
                            continue;
                        foreach (varListPlainVariable v in vl.variable)
                        {
                            if (gvFileDics.ContainsKey(v.name))
                            {
                                throw new Exception(string.Format("{0}和{1}定义了同名的全局变量: {2}", Path.GetFileName(fileName), gvFileDics[v.name], v.name));
                            }
                            else
                            {
                                gvFileDics.Add(v.name, Path.GetFileName(fileName));
                                globalDics.Add(v.name, v.type.ItemElementName.ToString());
                            }
                        }
                    }
                }

            }


            foreach (var fileName in xmlProjectDics)
            {
                // Only when Build returns true is runtime PLC data built for this project's file
                // with the mapping.
                bool iscontinue = Program.Build(fileName, sb);
                if (iscontinue)
                {
                    if (IsFirstPlcFile)
                    {
                        IsFirstPlcFile = false;
                    }

                    Program.BuildRTPLC(fileName.Value, mapping);
                }

                // TypeItems is cleared after each project, so lookups through GetObjectTypeItem
                // see only the project being built.
                TypeItems.Clear();
            }
            // The source of the Input class is appended once, after all projects.
            sb.AppendLine(new Input().GetSourceCode());
        }


        public static void Compile(List<string> list, string path, IMapping mapping, bool compileToSource)
        {
            // The resources path follows the pattern name.Properties.Resources.resources beside
            // the output assembly.
            Program.ResourceFilePath = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + ".Properties.Resources.resources");
            // When an assembly can already be read at the output path, the method returns without
            // generating or compiling anything.
            using (Stream s = AtomicFileService.AtomicReadAssembly(path))
            {
                if (s != null)
                    return;
            }


            StringBuilder sb = new StringBuilder();
            Dictionary<string, Assembly> assemblyDict = new Dictionary<string, Assembly>();
            // Extension instructions from the STL folder are loaded first, and the assemblies that
            // define them are collected into assemblyDict for use as compiler references.
            InitInstructions(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "STL"), null, assemblyDict);
            GenerateLines(list, path, mapping, sb);

            Dictionary<string, byte[]> binaryResouces = new Dictionary<string, byte[]>();
            // Runtime PLC data filled during generation is serialized and stored under the key
            // RTPLCData, which is embedded in the output assembly.
            binaryResouces.Add("RTPLCData", PLC.BinarySerialize(Program.RTPLCData));
            Compile(path, sb.ToString(), compileToSource, assemblyDict, binaryResouces);
        }

        public static void Compile(string dllPath, string sourceCode, bool compileToSource, Dictionary<string, Assembly> assemblyDict, Dictionary<string, byte[]> binaryResouces)
        {
            // Same path pattern as the first overload, e.g. C:\out\Plc.dll gives
            // C:\out\Plc.Properties.Resources.resources.
            string resourceFilePath = Path.Combine(Path.GetDirectoryName(dllPath), Path.GetFileNameWithoutExtension(dllPath) + ".Properties.Resources.resources");

            Assembly selfAssembly = Assembly.GetExecutingAssembly();
            // Adds each assembly the running assembly references that is found under the
            // application folder, plus the running assembly itself.
            GetReferenceAssembly(selfAssembly, assemblyDict);

            // The dictionary keys are assembly file paths; only keys not already in the list are
            // added, after the three base references.
            List<string> referList = new List<string> { "Microsoft.CSharp.dll", "System.Core.dll", "System.dll" };

            foreach (KeyValuePair<string, Assembly> assemblyRefer in assemblyDict)
            {
                if (!referList.Contains(assemblyRefer.Key))
                {
                    referList.Add(assemblyRefer.Key);
                }
            }

            // The third argument false means no debug information is generated.
            CompilerParameters compilerParams = new CompilerParameters(referList.ToArray(), dllPath, false);
            compilerParams.GenerateExecutable = false;
            compilerParams.GenerateInMemory = false;

            try
            {
                using (CSharpCodeProvider provider = new CSharpCodeProvider())
                {
                    // The resources file is embedded only when it could be written.
                    if (GenerateResourceFile(resourceFilePath, binaryResouces))
                    {
                        compilerParams.EmbeddedResources.Add(resourceFilePath);
                    }

                    CompilerResults result = AtomicFileService.AtomicWriteAssembly(provider, compilerParams, new string[] { sourceCode });
                    // Warnings are passed over, and only the first real error is reported, since
                    // both branches below break after one.
                    if (result.Errors.HasErrors)
                    {
                        foreach (CompilerError error in result.Errors)
                        {
                            if (!error.IsWarning)
                            {
                                // CS0012 naming PresentationFramework means the generated code
                                // uses a WPF type. The offending source line, found from the
                                // error's 1-based line number, is quoted in the message.
                                if (error.ErrorNumber.Equals("CS0012") && error.ErrorText.Contains("PresentationFramework"))
                                {
                                    PLC.Error(string.Format("PLC: 梯形图中不支持UI寻址: {0}", sourceCode.Split('\n')[error.Line - 1]?.Trim()));
                                    break;
                                }

                                // mappingNo maps a generated source line number to a value that is
                                // written to CompileInfo together with the error text.
                                if (Program.mappingNo.ContainsKey(error.Line))
                                {
                                    GenerateCompileInfo("{0},Error:{1}", Program.mappingNo[error.Line], error.ErrorText);
                                }

                                PLC.Error("PLC: " + error.ErrorText);
                                break;

                            }
                        }
                        // Returning here still runs the finally block below.
                        return;
                    }
                    else
                    {                        
                        GenerateCompileInfo("Information:{0}生成成功！", dllPath);
                    }
                }


            }
            catch
            {
                throw;
            }
            finally
            {
                // This runs after success, compile errors and exceptions alike. With
                // compileToSource the source and a project file are written and moved into a
                // project folder; otherwise the resources file is deleted.
                if (compileToSource)
                {
                    GenerateProject(dllPath, sourceCode, resourceFilePath, assemblyDict);
                }
                else if (File.Exists(resourceFilePath))
                {
                    File.Delete(resourceFilePath);
                }
            }
        }

        static List<FileInfo> localAssemblyFiles = null;
        /// <summary>
        /// On first access, scans the application base folder and all its subfolders for .dll and
        /// .exe files and caches the list for the life of the process, so files added later are not
        /// seen.
        /// </summary>
        internal static List<FileInfo> LocalAssemblyFiles
        {
            get
            {
                if (localAssemblyFiles == null)
                {
                    localAssemblyFiles = new List<FileInfo>();
                    DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                    var listFile = dir.EnumerateFiles("*", SearchOption.AllDirectories).Where(f => f.Name.EndsWith(".dll") || f.Name.EndsWith(".exe"));
                    localAssemblyFiles.AddRange(listFile);
                }
                return localAssemblyFiles;
            }
        }
        /// <summary>
        /// For each direct reference not already present by full name, loads a local file with the
        /// same simple name and adds it keyed by Location; the given assembly is then added itself.
        /// References of references are not followed.
        /// </summary>
        internal static void GetReferenceAssembly(Assembly assembly, Dictionary<string, Assembly> assemblies)
        {
            if (assembly == null) return;

            if (assemblies == null)
                assemblies = new Dictionary<string, Assembly>();

            AssemblyName[] referAssemblyNames = assembly.GetReferencedAssemblies();
            foreach (AssemblyName aName in referAssemblyNames)
            {
                if (!assemblies.Values.Any(i => i.FullName == aName.FullName))
                {
                    // Matching is by file name only, so the first local Foo.dll or Foo.exe is
                    // loaded for reference Foo, whatever its version.
                    FileInfo fi = LocalAssemblyFiles.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f.FullName) == aName.Name);
                    if (fi != null)
                    {
                        Assembly refAssembly = Assembly.LoadFile(fi.FullName);
                        if (!assemblies.ContainsKey(refAssembly.Location))
                        {
                            assemblies.Add(refAssembly.Location, refAssembly);
                        }
                    }
                }
            }


            if (!assemblies.ContainsKey(assembly.Location))
            {
                assemblies.Add(assembly.Location, assembly);
            }
        }

        public static Dictionary<string, Type> Instructions { get; private set; }

        /// <summary>
        /// Replaces Instructions with a fresh table on every call.
        /// </summary>
        public static void InitInstructions(string workDir, string dllPath = null, Dictionary<string, Assembly> assemblyDict = null)
        {
            Instructions = GetInstructionEntity(workDir, assemblyDict);
        }

        /// <summary>
        /// Scans only the top-level .dll files of the folder, and a missing folder yields an empty
        /// table. Types marked with InstructionAttribute are keyed by simple type name, so two
        /// instruction types with the same name throw. Any load failure is rethrown as a general
        /// exception with the original message appended.
        /// </summary>
        private static Dictionary<string, Type> GetInstructionEntity(string workingDir, Dictionary<string, Assembly> assemblyDict)
        {
            Dictionary<string, Type> instructions = new Dictionary<string, Type>();

            if (!Directory.Exists(workingDir))
                return instructions;

            string[] dllFiles = Directory.GetFiles(workingDir, "*.dll", SearchOption.TopDirectoryOnly);
            foreach (var d in dllFiles)
            {
                Assembly assembly = null;
                try
                {

                    assembly = Assembly.LoadFrom(d);
                    if (assembly == null)
                        continue;

                    bool loadFlag = false;

                    Type[] types = assembly.GetTypes();
                    foreach (Type t in types)
                    {
                        object[] attrs = t.GetCustomAttributes(typeof(InstructionAttribute), false);
                        if (attrs.Length > 0)
                        {
                            loadFlag = true;
                            instructions.Add(t.Name, t);
                        }
                    }

                    // Only assemblies that define at least one instruction contribute references.
                    if (loadFlag)
                    {
                        GetReferenceAssembly(assembly, assemblyDict);
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception("扩展指令加载失败" + ex.Message);
                }
            }

            return instructions;
        }

        /// <summary>
        /// Template for the generated .csproj. CreateProjectFile replaces its marker strings with
        /// the assembly name, the references, the source file name and an optional
        /// embedded-resource group.
        /// </summary>
        static string projectContent
        {
            get
            {
                return @"<?xml version=""1.0"" encoding=""utf-8""?>
                <Project ToolsVersion=""4.5"" DefaultTargets=""Build"" xmlns=""http://schemas.microsoft.com/developer/msbuild/2003"">
                  <PropertyGroup>
                    <Configuration Condition="" '$(Configuration)' == '' "">Debug</Configuration>
                    <Platform Condition="" '$(Platform)' == '' "">AnyCPU</Platform>
                    <ProductVersion>8.0.30703</ProductVersion>
                    <SchemaVersion>2.0</SchemaVersion>
                    <ProjectGuid>{332677E0-FDEB-4771-AFA9-C2BE7B066E79}</ProjectGuid>
                    <OutputType>Library</OutputType>
                    <AppDesignerFolder>Properties</AppDesignerFolder>
                    <RootNamespace>#####</RootNamespace>
                    <AssemblyName>#####</AssemblyName>
                    <TargetFrameworkVersion>v4.5</TargetFrameworkVersion>
                    <FileAlignment>512</FileAlignment>
                  </PropertyGroup>
                  <PropertyGroup Condition="" '$(Configuration)|$(Platform)' == 'Debug|AnyCPU' "">
                    <DebugSymbols>true</DebugSymbols>
                    <DebugType>full</DebugType>
                    <Optimize>false</Optimize>
                    <OutputPath>bin\Debug\</OutputPath>
                    <DefineConstants>DEBUG;TRACE</DefineConstants>
                    <ErrorReport>prompt</ErrorReport>
                    <WarningLevel>4</WarningLevel>
                    <PlatformTarget>x86</PlatformTarget>
                  </PropertyGroup>
                  <PropertyGroup Condition="" '$(Configuration)|$(Platform)' == 'Release|AnyCPU' "">
                    <DebugType>pdbonly</DebugType>
                    <Optimize>true</Optimize>
                    <OutputPath>bin\Release\</OutputPath>
                    <DefineConstants>TRACE</DefineConstants>
                    <ErrorReport>prompt</ErrorReport>
                    <WarningLevel>4</WarningLevel>
                  </PropertyGroup>
                  <ItemGroup>
                    $$$$$
                  </ItemGroup>
                  <ItemGroup>
                    <Compile Include=""&&&&&"" />
                  </ItemGroup>
                  %%%%
                  <Import Project=""$(MSBuildToolsPath)\Microsoft.CSharp.targets"" />
                  <!-- To modify your build process, add your task inside one of the targets below and uncomment it.
                       Other similar extension points exist, see Microsoft.Common.targets.
                  <Target Name=""BeforeBuild"">
                  </Target>
                  <Target Name=""AfterBuild"">
                  </Target>
                  -->
                </Project>";
            }
        }

        /// <summary>
        /// Writes the source as UTF-16 next to the output and creates a project file beside it.
        /// Both, plus any resources file, are then moved into a folder named name_Project.
        /// </summary>
        internal static void GenerateProject(string dllPath, string sourceCode, string resourceFilePath, Dictionary<string, Assembly> assemblyDict)
        {
            string fileName = Path.GetFileNameWithoutExtension(dllPath) + ".cs";

            string sourceFileName = Path.GetDirectoryName(dllPath) + "\\" + fileName;
            File.WriteAllText(sourceFileName, sourceCode, Encoding.Unicode);


            CreateProjectFile(dllPath, resourceFilePath, assemblyDict);
            OrganizePlcFiles(dllPath);
        }

        /// <summary>
        /// Both assembly name and namespace take the output's base name, e.g. Plc.dll gives Plc and
        /// the source Plc.cs. Each collected assembly becomes a reference with a hint path and
        /// Private set to False.
        /// </summary>
        private static void CreateProjectFile(string dllPath, string resourceFilePath, Dictionary<string, Assembly> assemblyDict)
        {
            string fileName = Path.GetFileNameWithoutExtension(dllPath);
            string csProjectName = fileName + ".csproj";

            string projectPath = Path.GetDirectoryName(dllPath) + "\\" + csProjectName;

            StringBuilder content = new StringBuilder(projectContent);

            StringBuilder references = new StringBuilder();

            references.Append(@" <Reference Include=""System"" />
                                    <Reference Include=""System.Core"" />
                                    <Reference Include=""System.Xml.Linq"" />
                                    <Reference Include=""System.Data.DataSetExtensions"" />
                                    <Reference Include=""Microsoft.CSharp"" />
                                    <Reference Include=""System.Data"" />
                                    <Reference Include=""System.Xml"" />");

            foreach (KeyValuePair<string, Assembly> assemblyRefer in assemblyDict)
            {
                string refAssemblyName = Path.GetFileNameWithoutExtension(assemblyRefer.Key);
                references.AppendLine(string.Format(@"<Reference Include=""{0}"">", refAssemblyName));
                references.AppendLine(string.Format("<HintPath>{0}</HintPath>", assemblyRefer.Key));
                references.AppendLine("<Private>False</Private>");
                references.AppendLine("</Reference>");
            }

            content.Replace("&&&&&", fileName + ".cs");
            content.Replace("#####", fileName);
            content.Replace("$$$$$", references.ToString());
            // When a resources file exists it is renamed to Properties.Resources.resources, the
            // name the project embeds, replacing any earlier file of that name.
            if (File.Exists(resourceFilePath))
            {
                content.Replace("%%%%", @"
                  <ItemGroup>
                    <EmbeddedResource Include=""Properties.Resources.resources"" />
                  </ItemGroup>");
                string resourcesPath = Path.Combine(Path.GetDirectoryName(resourceFilePath), "Properties.Resources.resources");
                if (File.Exists(resourcesPath))
                {
                    File.Delete(resourcesPath);
                }
                File.Move(resourceFilePath, resourcesPath);
            }
            else
            {
                content.Replace("%%%%", string.Empty);
            }

            File.WriteAllText(projectPath, content.ToString(), Encoding.ASCII);
        }

        /// <summary>
        /// Deletes files, but not subfolders, in an existing project folder before moving the new
        /// ones in; any failure is recorded in CompileInfo instead of thrown.
        /// </summary>
        private static void OrganizePlcFiles(string dllPath)
        {
            try
            {
                string dir = Path.GetDirectoryName(dllPath);
                string plcName = Path.GetFileNameWithoutExtension(dllPath);
                string dest = Path.Combine(dir, plcName + "_Project");
                if (!Directory.Exists(dest))
                {
                    Directory.CreateDirectory(dest);
                }
                else
                {
                    var files = Directory.EnumerateFiles(dest);
                    foreach (var f in files)
                    {
                        File.Delete(f);
                    }
                }

                string cs = plcName + ".cs";
                string csproj = plcName + ".csproj";
                string resources = "Properties.Resources.resources";

                if (File.Exists(Path.Combine(dir, cs)))
                    File.Move(Path.Combine(dir, cs), Path.Combine(dest, cs));

                if (File.Exists(Path.Combine(dir, csproj)))
                    File.Move(Path.Combine(dir, csproj), Path.Combine(dest, csproj));

                if (File.Exists(Path.Combine(dir, resources)))
                    File.Move(Path.Combine(dir, resources), Path.Combine(dest, resources));
            }
            catch (Exception ex)
            {
                GenerateCompileInfo("Error:{0}", ex.Message);
            }
        }

        /// <summary>
        /// Keys collected by AddLocalizedString and written as resources by GenerateResourceFile.
        /// This class never clears the list, so it grows across compilations in one process.
        /// </summary>
        static List<string> localizedString = new List<string>();

        /// <summary>
        /// Registers a string constant and returns a C# expression that looks it up in the CSPLC
        /// resources at run time. A key that matches a stored one only when case is ignored throws,
        /// e.g. adding "START" after "Start"; an exact repeat is accepted.
        /// </summary>
        public static string AddLocalizedString(string key)
        {
            bool isExisted = false;
            foreach (string t in localizedString)
            {
                if (t.Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    isExisted = true;
                }
            }
            if (!isExisted)
            {
                localizedString.Add(key);
            }
            else
            {
                if (!localizedString.Contains(key))
                {
                    throw new UnkownException(string.Format("{0}存在仅大小写不同的字符串常量，无法本地化！",key), CompileFlag.Error);
                }
            }

            return string.Format("{0}.Properties.Resources.ResourceManager.GetString({1}, {0}.Properties.Resources.Culture)",
                    "CSPLC", key);
        }

        public static bool GenerateResourceFile(string resourceFilePath, Dictionary<string, byte[]> binaryResouces)
        {
            if (string.IsNullOrEmpty(resourceFilePath))
                return false;

            ResourceWriter rw = null;
            try
            {
                if (File.Exists(resourceFilePath))
                {
                    File.Delete(resourceFilePath);
                }
                rw = new ResourceWriter(resourceFilePath);
                // Surrounding double quotes are trimmed, so a key passed as a quoted literal
                // becomes a resource named by its text, with that same text as value.
                localizedString.ForEach(s => rw.AddResource(s.Trim('\"'), s.Trim('\"')));

                if (binaryResouces != null)
                {
                    foreach (var resouce in binaryResouces)
                    {
                        rw.AddResource(resouce.Key, resouce.Value);
                    }
                }

                // Any failure, such as a locked file, returns false, and the caller then skips
                // embedding.
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                rw?.Close();
            }
        }

        public static TypeItem GetObjectTypeItem(string objPath)
        {
            TypeItem result = null;

            if (string.IsNullOrEmpty(objPath))
                return result;
            // The path is normalized by PLC.TransferToPrefix_G before lookup; null or empty paths
            // and unknown keys give null.
            objPath = PLC.TransferToPrefix_G(objPath);
            if (TypeItems.ContainsKey(objPath))
                return TypeItems[objPath];


            return result;
        }


        /// <summary>
        /// GenerateLines clears this after each project.
        /// </summary>
        public static Dictionary<string, TypeItem> TypeItems = new Dictionary<string, TypeItem>();

        /// <summary>
        /// Receives one line per GenerateCompileInfo call.
        /// </summary>
        public static StringBuilder CompileInfo = new StringBuilder();
        public static void GenerateCompileInfo(string msg, params string[] args)
        {
            CompileInfo.AppendLine(string.Format(msg, args));
        }
    }
}

/*
 * Holds the user-defined M code settings in one shared instance. It builds the boot and OEM
 * UsersDefine paths, loads MCode.list and the mod file into observable collections for the UI, and
 * writes the edits back out. Those outputs are a Lua table in MCode.ncprog, a comma-separated
 * MCode.list and Action lines in MFunctionDescriptions.xml. LoadData runs at construction and
 * again on every machine ReloadData event. LoadMod reads the ModViewModel that LoadData builds, so
 * it has to run after it. SaveMod and SaveMCodeFile turn the edited collections back into the mod
 * tree and the files, and WriteFile is the shared writer, which reports IO errors in a message
 * box.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using Antlr4.Runtime;
using ICSharpCode.SharpDevelop;
using Machine;
using NcConfig.ConfigHelper;
using NcConfig.ConfigHelper.Toc;


namespace MCodeConfig
{
    public class MCodeManager : INotifyPropertyChanged
    {
        private static MCodeManager mCodeManager;
        /// <summary>
        /// Created on first access. The constructor also stores itself in the static field, so
        /// constructing an instance directly replaces the one this property returns.
        /// </summary>
        public static MCodeManager Instance  //获取实例
        {
            get
            {
                if(mCodeManager == null)
                {
                    mCodeManager = new MCodeManager();                    
                }
                return mCodeManager;
            }
        }

        #region ViewModel
        /// <summary>
        /// Members of the mod file's first branch as edited in the UI. LoadMod fills this list and
        /// SaveMod reads it.
        /// </summary>
        private ObservableCollection<MCodeModViewModel> mCodeMods = new ObservableCollection<MCodeModViewModel>();
        public ObservableCollection<MCodeModViewModel> MCodeMods
        {
            get { return mCodeMods; }
            // Notifies only when a different collection instance is assigned. Adding or removing
            // items notifies through the ObservableCollection itself.
            set
            {
                if(mCodeMods != value)
                {
                    mCodeMods = value;
                    OnPropertyChanged("MCodeMods");
                }
            }
        }

        /// <summary>
        /// User-added M codes, one per MCode.list line. LoadData fills this list and SaveMCodeFile
        /// turns it into the ncprog, the list file and the XML descriptions.
        /// </summary>
        private ObservableCollection<MCodeAddViewModel> mCodeAdds = new ObservableCollection<MCodeAddViewModel>();
        public ObservableCollection<MCodeAddViewModel> MCodeAdds
        {
            get { return mCodeAdds; }
            set
            {
                if(mCodeAdds != value)
                {
                    mCodeAdds = value;
                    OnPropertyChanged("MCodeAdds");
                }
            }
        }

        /// <summary>
        /// Replaced on every LoadData with a view model over the mod file chosen there. LoadMod and
        /// SaveMod work only on its Mods[0].
        /// </summary>
        public ModViewModel ModView;
        #endregion

        public string UsersDefineSourcePath = String.Empty;  //用户自定义Toc shared boot 目录
        public string UsersDefineDestPath = String.Empty;    //用户自定义Toc shared oem 目录
        public string UsersDefineModFile = String.Empty;     //用户自定义mod的文件
        public string UsersDefineNcprogFile = String.Empty;  //用户自定义Toc ncprog文件
        public string UsersDefineTocFile = String.Empty;     //用户自定义toc文件
        public string UsersDefineMCodeListFile = String.Empty;   //用户自定义MCode文件
        public string UsersDefineMCodeDefaultFile = String.Empty;    //用户自定义MCode文件句柄写入清空

        public string MCodeBindingsFile = String.Empty;      //MCodeBindings.ncprog
        public string MFunctionDescriptionsFile = String.Empty;  //MFunctionDescriptions.xml
        private MachineComponentsViewModel machineViewModel;
        /// <summary>
        /// The order matters here. The machine view model must be fetched before the bindings and
        /// descriptions paths are built from it, and every path must be set before LoadData runs,
        /// because LoadData reads them.
        /// </summary>
        public MCodeManager()
        {
            mCodeManager = this;
            machineViewModel = MachineComponentsViewModel.Instance;

            // The source is the boot copy and the destination is the OEM copy. Both end in a
            // separator, so CopyDir's string concatenation puts files inside the folder.
            UsersDefineSourcePath = Path.Combine(TocService.BootDir, "UsersDefine") + Path.DirectorySeparatorChar;
            UsersDefineDestPath = Path.Combine(TocService.OEMDir, "UsersDefine") + Path.DirectorySeparatorChar;
            UsersDefineModFile = System.IO.Path.Combine(this.UsersDefineDestPath, "UsersDefine.mod");
            UsersDefineNcprogFile = Path.Combine(this.UsersDefineDestPath, "MCode.ncprog");
            UsersDefineTocFile = Path.Combine(this.UsersDefineDestPath, "UsersDefine.toc");
            UsersDefineMCodeListFile = Path.Combine(this.UsersDefineDestPath, "MCode.list");
            UsersDefineMCodeDefaultFile = System.IO.Path.Combine(this.UsersDefineSourcePath, "Default.lua");

            MCodeBindingsFile = Path.Combine(machineViewModel.ActivePath, "MCodeBindings.ncprog");
            MFunctionDescriptionsFile = Path.Combine(machineViewModel.DefaultPath, "MFunctionDescriptions.xml");
            // The subscription makes every machine reload read the list and the mod file again.
            // The direct call below does the first load.
            Machine.MachineComponentsViewModel.Instance.ReloadData += LoadData;
            this.LoadData(this, null);
        }      

        internal void LoadData(object sender, EventArgs e)
        {
            // Default.lua in the boot folder is rewritten on every load. WriteFile adds a line
            // break after the empty content, so the file ends up holding just a newline.
            WriteFile(UsersDefineMCodeDefaultFile, "");
            // The list is cleared before reading, so a missing MCode.list leaves it empty rather
            // than keeping the previous rows.
            mCodeAdds.Clear();
            //load mcode 文件            
            if (System.IO.File.Exists(this.UsersDefineMCodeListFile))
            {
                var mCodeList = System.IO.File.ReadAllLines(this.UsersDefineMCodeListFile);                
                foreach (var v in mCodeList)
                {
                    // Every comma splits a field. Lines with fewer than four fields are skipped.
                    // The value and path are the last two fields and the description is all
                    // between, so it may hold commas, e.g. "101,Clamp,left,ClampOn,C:\a.lua"
                    // gives code 101, description "Clamp,left", value ClampOn.
                    var attrs = v.Split(',');
                    if(attrs.Length > 3)
                    {
                        MCodeAddViewModel mCode = new MCodeAddViewModel();
                        int _add = 0;
                        // A first field that is not a number leaves _add at 0, so that row is
                        // still added, with code 0.
                        Int32.TryParse(attrs[0], out _add);
                        mCode.MCodeName = _add;
                        mCode.MCodeDescribe = string.Join(",", attrs, 1, attrs.Length - 3);
                        mCode.MCodeValue = attrs[attrs.Length - 2];
                        mCode.MCodePath = attrs[attrs.Length - 1];
                        mCodeAdds.Add(mCode);
                    }
                }
            }
            // The OEM copy is used if it exists, and the boot copy otherwise. If neither exists,
            // the OEM path is handed to ModViewModel anyway.
            string modFile = this.UsersDefineModFile;
            //从机床主目录中读取用户文件
            if (!File.Exists(modFile))
            {
               modFile = Path.Combine(UsersDefineSourcePath, "UsersDefine.mod");
            }
            if (!File.Exists(modFile))
            {
                modFile = this.UsersDefineModFile;
            }
            //从默认目录读
            ModView = new ModViewModel(modFile);            
        }

        /// <summary>
        /// 复制用户toc文件夹到机床目录
        /// </summary>
        public void CopyUserDefineToc()
        {
            //判断oem目录下是否有Usersdefine文件夹,没有的情况从源目录复制
            if (!Directory.Exists(this.UsersDefineDestPath))
            {
                //复制文件夹
                CopyDir(this.UsersDefineSourcePath, this.UsersDefineDestPath);                
                
                // This is reached only on the first copy, because the whole block is skipped once
                // the OEM UsersDefine folder exists. Later changes in the boot folder are not
                // copied again.
                TocService.Instance.RefreshTocsLuaFile();

                //toc文件中增加mCode.ncprog
                if (File.Exists(this.UsersDefineTocFile))
                {
                    // The existing toc text is kept whole. AppendLine puts a line break after it,
                    // so the manifest statement starts on its own line.
                    var tocContent = File.ReadAllText(this.UsersDefineTocFile, Encoding.UTF8);
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(tocContent);

                    //防止ncprog文件丢失引起机床启动问题
                    if (!File.Exists(this.UsersDefineNcprogFile))
                    {
                        this.WriteFile(this.UsersDefineNcprogFile, "");
                    }

                    // The Contains check lets this run repeatedly without harm. A toc that already
                    // mentions MCode.ncprog anywhere in its text is left unchanged.
                    if (!tocContent.Contains("MCode.ncprog") && File.Exists(this.UsersDefineNcprogFile))
                    {
                        // Appends a Lua statement that adds MCode.ncprog to the UsersDefine
                        // manifest table, so the generated program is listed alongside the copied
                        // files.
                        sb.AppendLine("table.insert(Tocs.UsersDefine.Manifest, \"MCode.ncprog\")");                        
                        this.WriteFile(this.UsersDefineTocFile, sb.ToString());
                    }
                }
            }            
        }

        /// <summary>
        /// 加载mod文件 解析到viewmod
        /// </summary>
        public void LoadMod()
        {           
            // Without a loaded mod tree, the current rows stay as they are. Otherwise they are
            // replaced by the children of the first branch; any further branches are not read.
            if(this.ModView.Mods == null || this.ModView.Mods.Count < 1)
            {
                return;
            }
            mCodeMods.Clear();
            foreach (ModMemberModel child in this.ModView.Mods[0].Children)
            {
                 MCodeModViewModel mCode = new MCodeModViewModel();

                //DataType 可能会出现字符串/int类型兼容问题
                mCode.DataType = (DataTypeFlag)Enum.Parse(typeof(DataTypeFlag), child.DataType.ToString());
                // FieldName and Addressing both start as the member name. SaveMod writes
                // Addressing back as the name, so editing Addressing renames the member.
                mCode.FieldName = child.Name;
                mCode.Addressing = child.Name;
                mCode.DefaultV = child.Value;

                foreach (AttrObj node in child.Attrs)
                 {
                    // Attribute keys not listed here are not carried into the row, so the next
                    // SaveMod drops them.
                    switch (node.Key)
                     {
                        case "Name":
                             mCode.ParamName = node.Value;
                            break;
                        //classify 本次只做 control(Param) , port属性是io信号的特殊用法 
                        case "Param":
                        // Both keys parse their value as a ClassifyFlag name. Enum.Parse is
                        // case-sensitive and throws on a value that names no member.
                        case "Port":
                             mCode.Classify = (ClassifyFlag)Enum.Parse(typeof(ClassifyFlag), node.Value);
                            break;
                        case "Desc":
                             mCode.Describe = node.Value;
                            break;
                        case "Tag":
                             mCode.Permissions = node.Value;
                            break;
                        case "Unit":
                             mCode.Unit = node.Value;
                            break;
                        case "Check":
                             mCode.Check = node.Value;
                            break;
                    }
                 }
                this.mCodeMods.Add(mCode);
            }
        }

        //保存MOD文件
        public void SaveMod()
        {
            // With an existing tree, the first branch's children are cleared and rebuilt from
            // mCodeMods. With no tree yet, a single UsersDefine branch is created to hold them.
            if(this.ModView.Mods != null && this.ModView.Mods.Count > 0)
            {
                this.ModView.Mods[0].Children.Clear();
            }
            else
            {
                this.ModView.Mods = new ObservableCollection<IModBranchNode>();
                ObservableCollection<IModModel> _children = new ObservableCollection<IModModel>();
                IModBranchNode _node = new ModModel(){
                    MainViewModel = this,
                    Name = "UsersDefine",
                    Children = _children
                };
                this.ModView.Mods.Add(_node);
            }
            foreach (var mCode in this.mCodeMods)
            {
                ModMemberModel modchild = new ModMemberModel();                
                modchild.Name = mCode.Addressing;
                // Each validation stops the save at the first bad member and shows a warning.
                // Members handled before it are already in the branch, so a stopped save leaves
                // the branch holding only that earlier part.
                if (!modchild.NameIsValid)
                {
                    MessageBox.Show(modchild.NameInvalidMessage, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);                    
                    return;
                }
                // The flag is converted to DataType by its member name. Enum.Parse throws if
                // DataType has no member of that name.
                modchild.DataType = (DataType)Enum.Parse(typeof(DataType), mCode.DataType.ToString());
                modchild.Value = mCode.DefaultV;
                if (!modchild.ValueIsValid)
                {
                    MessageBox.Show(modchild.ValueInvalidMessage, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);        
                    return;
                }
                // Control is written under the Param key, and any other classification under Port,
                // with the classification name as the value. This matches LoadMod, which reads
                // both keys back into Classify.
                if(!String.IsNullOrEmpty(mCode.Classify.ToString()))
                {
                    AttrObj node = new AttrObj();
                    node.Key = mCode.Classify.ToString() == "Control" ? "Param" : "Port";
                    node.Value = mCode.Classify.ToString();
                    if (!node.KeyIsValid)
                    {
                        MessageBox.Show(node.KeyIsInvalidMessage, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);        
                        return;
                    }
                    modchild.Attrs.Add(node);
                }
                if (!String.IsNullOrEmpty(mCode.Describe))
                {
                    AttrObj node = new AttrObj();
                    node.Key = "Desc";
                    node.Value = mCode.Describe;
                    if (!node.KeyIsValid)
                    {
                        MessageBox.Show(node.KeyIsInvalidMessage, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);        
                        return;
                    }
                    modchild.Attrs.Add(node);
                }
                // Name, Tag, Unit and Check are written only for Control members. Values in these
                // fields on other members are not saved.
                if (mCode.Classify.ToString() == "Control" && !String.IsNullOrEmpty(mCode.ParamName))
                {
                    AttrObj node = new AttrObj();
                    node.Key = "Name";
                    node.Value = mCode.ParamName;
                    if (!node.KeyIsValid)
                    {
                        MessageBox.Show(node.KeyIsInvalidMessage, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);        
                        return;
                    }
                    modchild.Attrs.Add(node);
                }
                if (mCode.Classify.ToString() == "Control" && !String.IsNullOrEmpty(mCode.Permissions))
                {
                    AttrObj node = new AttrObj();
                    node.Key = "Tag";
                    node.Value = mCode.Permissions.ToString();
                    if (!node.KeyIsValid)
                    {
                        MessageBox.Show(node.KeyIsInvalidMessage, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);        
                        return;
                    }
                    modchild.Attrs.Add(node);
                }
                if (mCode.Classify.ToString() == "Control" && !String.IsNullOrEmpty(mCode.Unit))
                {
                    AttrObj node = new AttrObj();
                    node.Key = "Unit";
                    node.Value = mCode.Unit;
                    if (!node.KeyIsValid)
                    {
                        MessageBox.Show(node.KeyIsInvalidMessage, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);        
                        return;
                    }
                    modchild.Attrs.Add(node);
                }
                if (mCode.Classify.ToString() == "Control" && !String.IsNullOrEmpty(mCode.Check))
                {
                    AttrObj node = new AttrObj();
                    node.Key = "Check";
                    node.Value = mCode.Check;
                    if (!node.KeyIsValid)
                    {
                        MessageBox.Show(node.KeyIsInvalidMessage, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);        
                        return;
                    }
                    modchild.Attrs.Add(node);
                }
                this.ModView.Mods[0].Children.Add(modchild);
            }           
        }

        //保存MCode结构文件
        public void SaveMCodeFile()
        {
            // sb builds the ncprog Lua table, listSb builds MCode.list, and descriptions holds the
            // XML file as raw lines.
            StringBuilder sb = new StringBuilder();
            StringBuilder listSb = new StringBuilder();
            List<string> descriptions = new List<string>();            
            //拷贝
            if (System.IO.File.Exists(this.MFunctionDescriptionsFile))
            {
                // The XML is edited as plain text lines, not parsed. New entries go before the
                // last line, and existing ones are found by substring.
                var content = System.IO.File.ReadAllLines(this.MFunctionDescriptionsFile);
                for(int i = 0; i < content.Length; i++)
                {
                    descriptions.Add(content[i]);
                }
            }

            //重新生成用户自定义ncprog
            sb.AppendLine("UsersMCode = {");
            // UserDefines is rebuilt from scratch. An entry whose script file is missing is left
            // out of UserDefines, MCode.list and the ncprog, but its existing XML line stays.
            MCodeViewModel.Instance.UserDefines.Clear();
            foreach (var mCode in this.mCodeAdds)
            {
                if (System.IO.File.Exists(mCode.MCodePath))
                {
                    sb.AppendLine("--" + mCode.MCodeDescribe);
                    //去掉文件末尾换行符
                    var code = System.IO.File.ReadAllText(mCode.MCodePath, Encoding.UTF8).TrimEnd(new char[2] { '\r', '\n' });
                    //判断末尾是否有","
                    if(!code.Trim().EndsWith(","))
                    {
                        code = code + ",";
                    }
                    sb.AppendLine(code);

                    //添加到MCodeBindings文件中去
                    var _customMCodeBinding = new MCodeBinding(mCode.MCodeName, Machine.MFunction.New(Machine.MFunction.FType.Action,mCode.MCodeValue,""), MCodeViewModel.Instance);
                    MCodeViewModel.Instance.UserDefines.Add(_customMCodeBinding);
                    // The fields are written in the order LoadData parses them, code, description,
                    // value, path. A description that contains commas therefore reads back whole.
                    listSb.AppendLine(mCode.MCodeName + "," + mCode.MCodeDescribe + "," + mCode.MCodeValue + "," + mCode.MCodePath);
                    //如果存在则替换,否则添加
                    bool _isReplace = false;
                    // For value ClampOn and description Clamp, this gives four spaces followed by
                    // <Action Path="ClampOn" Desc="${LS:ClampOn,Clamp}"/>.
                    string description = "    <Action Path=\"" + mCode.MCodeValue + "\" Desc=\"${LS:" + mCode.MCodeValue + "," + mCode.MCodeDescribe + "}\"/>";
                    for (int i = 0; i < descriptions.Count; i++ )
                    {
                        // Matching is by the Path attribute, so the first line whose path
                        // equals the value is replaced.
                        if (descriptions[i].Contains("Path=\"" + mCode.MCodeValue + "\""))
                        {
                            descriptions[i] = description;
                            _isReplace = true;
                            break;
                        }
                    }
                    if (!_isReplace)
                    {
                        if (descriptions.Count > 0)
                        {
                            // Inserting before the last line keeps new entries ahead of the file's
                            // final line, such as a closing tag. A missing or empty file just gets
                            // the line appended.
                            descriptions.Insert(descriptions.Count - 1, description);
                        }
                        else
                        {
                            descriptions.Add(description);
                        }
                    }
                }
            }
            // The XML lines are joined with a lone CR, not CRLF, and WriteFile adds one line break
            // at the end.
            sb.AppendLine("};");

            //写入ncprog
            this.WriteFile(this.UsersDefineNcprogFile, sb.ToString());

            //写入机床配置目录MCode.list
            this.WriteFile(this.UsersDefineMCodeListFile, listSb.ToString());
            
            //写入MFunctionDescriptions.xml
            this.WriteFile(MFunctionDescriptionsFile, string.Join("\r", descriptions.ToArray()));
        }

        public void DeleteMFunctionDescriptions(string mCodeValue)
        {
            // A missing file gives an empty list. The rewrite below then creates the file holding
            // only a line break.
            List<string> descriptions = new List<string>(); 
            //拷贝
            if (System.IO.File.Exists(this.MFunctionDescriptionsFile))
            {
                var content = System.IO.File.ReadAllLines(this.MFunctionDescriptionsFile);
                for (int i = 0; i < content.Length; i++)
                {
                    descriptions.Add(content[i]);
                }
            }

            // Only the first line whose Path attribute equals the value is removed. The file is
            // rewritten even when nothing matched.
            for(int i = 0; i < descriptions.Count; i++)
            {
                if (descriptions[i].Contains("Path=\"" + mCodeValue + "\""))
                {
                    descriptions.Remove(descriptions[i]);
                    break;
                }
            }
            //写入MFunctionDescriptions.xml
            this.WriteFile(MFunctionDescriptionsFile, string.Join("\r", descriptions.ToArray()));
        }

        #region IO操作
        /// <summary>
        /// 写入文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public bool WriteFile(string fileName, string content)
        {
            // Creates any missing folders, then replaces the whole file with the content. It
            // returns true on success, or false after showing the exception message.
            try
            {
                //创建目录
                string path = System.IO.Path.GetDirectoryName(fileName);
                if(!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                //创建文件
                if(!System.IO.File.Exists(fileName))
                {
                    StreamWriter sw = System.IO.File.CreateText(fileName);
                    sw.Close();
                }                      
                using (System.IO.FileStream fs = new System.IO.FileStream(fileName,
                                System.IO.FileMode.Create,
                                System.IO.FileAccess.Write,
                                System.IO.FileShare.Write))
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                    {
                        // WriteLine adds a line break after the content, so every file written
                        // here ends with one extra newline. StreamWriter writes UTF-8 without a
                        // byte order mark by default.
                        sw.WriteLine(content);
                        sw.Close();
                    }
                    fs.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
               // An IO error is shown to the user, as the other failures here are, and returns false.
               MessageBox.Show(ex.Message, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);
               return false;
            }            
        }

        /// <summary>
        /// 复制文件夹（及文件夹下所有子文件夹和文件）
        /// </summary>
        /// <param name="srcPath">待复制的文件夹路径</param>
        /// <param name="desPath">目标路径</param>
        public void CopyDir(string srcPath, string desPath)
        {
            try
            {
                // 检查目标目录是否以目录分割字符结束如果不是则添加之
                if (desPath[desPath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                {
                    desPath = desPath + System.IO.Path.DirectorySeparatorChar;
                }
                // 判断目标目录是否存在如果不存在则新建之
                if (!System.IO.Directory.Exists(desPath))
                {
                    System.IO.Directory.CreateDirectory(desPath);
                }
                
                // 得到源目录的文件列表，该里面是包含文件以及目录路径的一个数组
                string[] fileList = System.IO.Directory.GetFileSystemEntries(srcPath);
                // 遍历文件列表
                foreach (string file in fileList)
                {
                    if (System.IO.Directory.Exists(file))
                    {
                        //递归调用
                        CopyDir(file, desPath + System.IO.Path.GetFileName(file));
                    }
                    else
                    {
                        //复制文件
                        //写入文件，如果文件存在则不覆盖，
                        System.IO.File.Copy(file, desPath + System.IO.Path.GetFileName(file), false);                        
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 获取文件夹下文件列表
        /// </summary>
        /// <param name="dirPath">路径</param>
        /// <param name="extension">后缀名</param>
        /// <returns></returns>
        public List<string> GetFileListByPath(string dirPath, string extension)
        {            
            // A missing folder gives an empty list.
            List<string> files = new List<string>();
            if (Directory.Exists(dirPath))
            {
                DirectoryInfo root = new DirectoryInfo(dirPath);
                foreach (FileInfo file in root.GetFiles())
                {
                    // The comparison ignores case and the extension must include the dot, as
                    // Path.GetExtension returns it; for example, ".lua" matches "a.LUA".
                    if (Path.GetExtension(file.Name).ToLower().Equals(extension.ToLower()))
                    {
                        files.Add(Path.Combine(dirPath, file.Name));
                    }
                }
            }
            // Sorted with the default string comparer, so callers get a stable order independent
            // of the file system's order.
            files.Sort();
            return files;
        }
        #endregion

        //解析输入的函数对于antlr语法检测有错误返回列表
        public void ParseDocument(string content)
        {
            // The build message view is cleared first, so only this parse's errors show. Both the
            // lexer and the parser have the default ANTLR console listeners replaced by
            // CodeErrorListener.
            TaskService.BuildMessageViewCategory.ClearText();
            var str = CharStreams.fromstring(content);
            ZuaLexer lexer = new ZuaLexer(str);
            lexer.RemoveErrorListeners();
            lexer.AddErrorListener(new CodeErrorListener());
            CommonTokenStream tokens = new CommonTokenStream(lexer);

            ZuaParser parser = new ZuaParser(tokens);            
            //添加错误监听处理
            parser.RemoveErrorListeners();
            parser.AddErrorListener(new CodeErrorListener());
            // Parses from chunk as the start rule. Only the errors reported through the listeners
            // are used; the returned tree is not kept.
            parser.chunk();
        }


        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
     }
}

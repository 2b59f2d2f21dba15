/*
 * Builds the editable M-code assignment lists for the machine's add-in functions and writes them
 * back to the binding file. Bindings are layered: the default file is overlaid by the OEM file and
 * then by the active file, and a later layer replaces an earlier one's entry for the same code.
 * Each function's starting code is looked up in that merged map, or else falls back to its
 * DefaultMCode. LoadData rebuilds every list and reruns on the machine view model's reload event,
 * while add-in additions and IsEnabled changes move bindings in and out of Actions and Ports. Save
 * runs on the save event: it folds the visible bindings into the merged map and rewrites the
 * active file, and also rewrites the OEM modal command table when its codes have moved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using ICSharpCode.Core;
using Machine;
using NcConfig;
using NcConfig.Controls;

namespace MCodeConfig
{
    public class MCodeViewModel : ViewModel
    {
        static MCodeViewModel instance;
        /// <summary>
        /// Created lazily on first access, with no locking; because the constructor is private,
        /// only this instance subscribes to the machine view model's save and reload events.
        /// </summary>
        public static MCodeViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MCodeViewModel();
                }
                return instance;
            }
        }

        /// <summary>
        /// The collections are created before LoadData runs at the end, since LoadData fills them.
        /// If reading or converting the non-configurable code list fails, a message box reports it
        /// and NotConfigurableMCode stays null.
        /// </summary>
        private MCodeViewModel()
        {
            Actions = new ObservableCollection<MCodeBinding>();
            Ports = new ObservableCollection<MCodeBinding>();
            UserDefines = new ObservableCollection<MCodeBinding>();
            ModalCommands = new Dictionary<string, string>();
            TotalBindings = new List<MCodeBinding>();

            try
            {
                // Each StandardMCodeNum item under /MCodeConfig goes through Convert.ToInt32, so a
                // non-numeric entry throws a FormatException into the catch below.
                NotConfigurableMCode = AddInTree.BuildItems<string>("/MCodeConfig", "StandardMCodeNum", false).ConvertAll(x => Convert.ToInt32(x));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Class: MCodeViewModel Func: NotConfigurableMCode_Set\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            MachineComponentsViewModel.Instance.SaveEvent += Save;
            MachineComponentsViewModel.Instance.ReloadData += LoadData;
            LoadData(this, null);
        }
        internal static List<int> NotConfigurableMCode;
        MachineComponentsViewModel machineViewModel;

        /// <summary>
        /// Handlers are detached from every add-in first, so a reload does not stack a second
        /// IsEnabled subscription. MCondeClearData then drops the lists and both cached binding
        /// maps, so the first lookup below rereads the three binding files.
        /// </summary>
        internal void LoadData(object sender, EventArgs e)
        {
            machineViewModel = MachineComponentsViewModel.Instance;
            foreach(BasicAddin addin in machineViewModel.Addins)
            {
                addin.PropertyChanged -= AddinEnabledChangedEventHandler;
            }

            MCondeClearData();
            foreach (BasicAddin addin in machineViewModel.Addins)
            {
                addin.PropertyChanged += AddinEnabledChangedEventHandler;
                foreach (MFunction func in addin.Functions)
                {
                    // A function found in the merged map takes that code. For example, a function
                    // mapped to 110 in the active file gets 110 even if its DefaultMCode is 100.
                    int? code = FindMCodeInMelroRixBindings(func);
                    MCodeBinding binding = new MCodeBinding(code==null?func.DefaultMCode:code, func, this);
                    // Every function is kept in TotalBindings, enabled or not, so a later
                    // IsEnabled change can find its binding. Only functions of enabled add-ins are
                    // shown, and a function that is neither an action nor a port stays hidden.
                    TotalBindings.Add(binding);
                    if (addin.IsEnabled)
                    {
                        if (binding.Function.IsAction)
                        {
                            Actions.Add(binding);
                        }
                        else if (binding.Function.IsPort)
                        {
                            Ports.Add(binding);
                        }
                    }
                }
            }
            
            // Removing the handler before adding it keeps exactly one subscription across repeated
            // loads.
            machineViewModel.Addins.CollectionChanged -= Addins_CollectionChanged;
            machineViewModel.Addins.CollectionChanged += Addins_CollectionChanged;

            // The OEM copy of ModalCommand.zua takes precedence over the default copy; when
            // neither exists, ModalCommands stays empty.
            string modPath = Path.Combine(machineViewModel.OEMPath, "ModalCommand.zua");
            if (!File.Exists(modPath))
            {
                modPath = Path.Combine(machineViewModel.DefaultPath, "ModalCommand.zua");
            }
            if (File.Exists(modPath))
            {
                Phoenix.Instance.DoFile(modPath);
                foreach (var modal in Phoenix.Instance.GetTableItemsByPath("ModalCommand"))
                {
                    // Keys and values are stored as strings, and Save compares the new codes
                    // against these strings. The clear in MCondeClearData keeps a reload from
                    // adding the same keys twice.
                    ModalCommands.Add(modal.Key.ToString(), modal.Value.ToString());
                }
            }
            RaisePropertyChanged("Actions");
            RaisePropertyChanged("Ports");
            // The values just loaded count as unchanged, so Save skips writing until the user
            // edits something.
            IsModified = false;
        }

        /// <summary>
        /// Only Add notifications are handled; any other action returns at once. For each new
        /// add-in it repeats LoadData's per-add-in work, including the IsEnabled subscription.
        /// </summary>
        private void Addins_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action != NotifyCollectionChangedAction.Add) return;
            foreach (object item in e.NewItems)
            {
                BasicAddin addin = item as BasicAddin;
                if (addin == null) continue;
                foreach (MFunction func in addin.Functions)
                {
                    int? code = FindMCodeInMelroRixBindings(func);
                    MCodeBinding binding = new MCodeBinding(code == null ? func.DefaultMCode : code, func, this);
                    TotalBindings.Add(binding);
                    if (addin.IsEnabled)
                    {
                        if (binding.Function.IsAction)
                        {
                            Actions.Add(binding);
                        }
                        else if (binding.Function.IsPort)
                        {
                            Ports.Add(binding);
                        }
                    }
                }
                addin.PropertyChanged += AddinEnabledChangedEventHandler;
            }
            RaisePropertyChanged("Actions");
            RaisePropertyChanged("Ports");
        }

        void AddinEnabledChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to IsEnabled. Each function's binding must already be in TotalBindings,
            // because indexing [0] on an empty result throws.
            if (e.PropertyName != "IsEnabled") return;
            BasicAddin addin = sender as BasicAddin;
            foreach (MFunction func in addin.Functions)
            {
                MCodeBinding binding = TotalBindings.Where(p => p.Function == func).ToArray()[0];
                if (addin.IsEnabled)
                {
                    // A binding without a code, for example one left null by
                    // RecoverToFactorySetting, takes the code from the default and OEM map or else
                    // the function's default.
                    if(binding.MCode == null)
                    {
                        int? code = FindMCodeImplement(func, _defaultAndOemConfigBindings);
                        binding.MCode = code == null ? func.DefaultMCode : code;
                    }
                    if (binding.Function.IsAction)
                    {
                        Actions.Add(binding);
                    }
                    else if (binding.Function.IsPort)
                    {
                        Ports.Add(binding);
                    }
                }
                else
                {
                    // Removing from both lists covers either kind without checking which one it
                    // is; ObservableCollection.Remove just returns false for an absent item.
                    Actions.Remove(binding);
                    Ports.Remove(binding);
                }
            }
            // Any enable or disable marks the page modified, so Save will write.
            IsModified = true;
        }

        private int? FindMCodeInMelroRixBindings(MFunction func)
        {
            return FindMCodeImplement(func, MelroRixBindings);
        }

        /// <summary>
        /// Reverse lookup by value: the first key whose function equals func wins when several keys
        /// map to it, in dictionary enumeration order. Returns null when no key maps to it.
        /// </summary>
        private int? FindMCodeImplement(MFunction func, Dictionary<int, MFunction> dic)
        {
            int[] res = dic.Where(p => p.Value == func).Select(p => p.Key).ToArray();
            if (res.Count() > 0)
                return res[0];
            return null;
        }

        private void MCondeClearData()
        {
            TotalBindings.Clear();
            Actions.Clear();
            Ports.Clear();
            UserDefines.Clear();

            ModalCommands.Clear();
            // Nulling both cache fields makes their lazy properties reread the binding files on
            // next access.
            _defaultAndOemConfigBindings = null;
            _melrorixBindings = null;
        }

        #region IChangeableViewModel
        bool isModified;
        public override bool IsModified 
        {
            get { return isModified; }
            set
            {
                // IsModifiedChanged is raised only on a real change, so setting the same value
                // twice notifies once.
                if (value == isModified) return;
                isModified = value;
                if (IsModifiedChanged != null)
                    IsModifiedChanged(this, null);
            }
        }
        internal EventHandler IsModifiedChanged;

        const string BindingFileName = "MCodeBindings.ncprog";

        /// <summary>
        /// Merges the visible bindings into MelroRixBindings and writes them out; unmodified pages
        /// skip the disk entirely.
        /// </summary>
        public override bool Save()
        {
            if (!IsModified) return true;
            // Only bindings that have a code are written. Union also removes a binding that
            // appears in more than one list.
            var list = Actions.Union(Ports).Where(p => p.MCode != null).Union(UserDefines).Where(p => p.MCode != null).ToList();
            // Bindings that are hidden, disabled or have no code get their function's keys cleared
            // in the second loop.
            IEnumerable<Machine.MFunction> notSelect = TotalBindings.Except(list).Select(p => p.Function);
            foreach (MCodeBinding binding in list)
            {
                // ToArray snapshots the matches because the dictionary changes inside the loop.
                // Old keys are cleared before the new key is set, so moving a function from M100
                // to M110 leaves no stale M100. A key also present in the default or OEM layer is
                // kept with an empty MFunction, the same value GetMCodeBinding builds for nil.
                // Dropping that key instead would let the lower layer's binding return on the next
                // merge.
                var items = MelroRixBindings.Where(p => p.Value == binding.Function).ToArray();
                foreach (var item in items)
                {
                    if (DefaultAndOemConfigBindings.ContainsKey(item.Key))
                    {
                        MelroRixBindings[item.Key] = MFunction.New();
                    }
                    else
                    {
                        MelroRixBindings.Remove(item.Key);
                    }
                }
                // The filter above guarantees MCode has a value here, and this assignment replaces
                // whatever function held the key.
                MelroRixBindings[binding.MCode.Value] = binding.Function;
            }
            foreach (var binding in notSelect)
            {
                var items = MelroRixBindings.Where(p => p.Value == binding).ToArray();
                foreach (var item in items)
                {
                    if (DefaultAndOemConfigBindings.ContainsKey(item.Key))
                    {
                        MelroRixBindings[item.Key] = MFunction.New();
                    }
                    else
                    {
                        MelroRixBindings.Remove(item.Key);
                    }
                }
            }
            // Keys are written in ascending numeric order; for example, 110, 3 and 30 come out as
            // M3, M30, M110.
            var enumerable = MelroRixBindings.OrderBy(p => p.Key);
            // The active binding file is overwritten, not appended to.
            var writer = new StreamWriter(Path.Combine(machineViewModel.ActivePath, BindingFileName), false, Encoding.UTF8);

            bool needChangeModal = false;
            foreach (var item in enumerable)
            {
                writer.WriteLine(string.Format("NC.M{0} = {1}", item.Key, item.Value.Format));
                // For a function whose path is in the modal table, the code is compared as a
                // string. For example, a stored 108 and a new key 112 updates the entry to 112 and
                // triggers the OEM rewrite.
                if (item.Value.Path != null && ModalCommands.ContainsKey(item.Value.Path))
                {
                    string value = ModalCommands[item.Value.Path];
                    if (!value.Equals(item.Key.ToString()))
                    {
                        ModalCommands[item.Value.Path] = item.Key.ToString();
                        needChangeModal = true;
                    }
                }
            }
            writer.Close();
            if (needChangeModal)
            {
                // The whole table is written to the OEM path, even when it was loaded from the
                // default path.
                using (var modalWriter = new StreamWriter(Path.Combine(machineViewModel.OEMPath, "ModalCommand.zua"), false, Encoding.UTF8))
                {
                    modalWriter.WriteLine("ModalCommand = {");
                    foreach(var modal in ModalCommands)
                    {
                        modalWriter.WriteLine(string.Format("['{0}'] = {1},", modal.Key,modal.Value));
                    }
                    modalWriter.WriteLine("}");
                }
            }
            IsModified = false;
            return true;
        }

        public override void Repeal()
        {
        }

        #endregion

        #region P
        public ObservableCollection<MCodeBinding> Actions { get; private set; }
        public ObservableCollection<MCodeBinding> Ports { get; private set; }
        public ObservableCollection<MCodeBinding> UserDefines { get; private set; }
        #endregion

        /// <summary>
        /// Holds the codes of all visible bindings, including nulls and codes shared by several
        /// bindings, because Union removes only duplicate bindings, not duplicate codes.
        /// </summary>
        internal List<int?> AllMCodes
        {
            get
            {
                return Actions.Union(Ports).Union(UserDefines).Select(p => p.MCode).ToList();
            }
        }

        /// <summary>
        /// Maps a function path to its modal M-code, stored as a string.
        /// </summary>
        Dictionary<string,string> ModalCommands { get; set; }

        /// <summary>
        /// Every function of every known add-in, whether or not it is shown; Save clears the keys
        /// of those not shown.
        /// </summary>
        List<MCodeBinding> TotalBindings { get; set; }

        Dictionary<int, MFunction> _defaultAndOemConfigBindings;
        /// <summary>
        /// Merges the default file with the OEM file on first use, with OEM entries replacing
        /// default ones for the same code. A missing file counts as empty.
        /// </summary>
        public Dictionary<int, MFunction> DefaultAndOemConfigBindings
        {
            get
            {
                if (_defaultAndOemConfigBindings == null)
                {
                    _defaultAndOemConfigBindings = CoverMergeDictionary(GetMCodeBinding(Path.Combine(machineViewModel.DefaultPath, BindingFileName)), GetMCodeBinding(Path.Combine(machineViewModel.OEMPath, BindingFileName)));
                }
                return _defaultAndOemConfigBindings;
            }
        }

        Dictionary<int, MFunction> _melrorixBindings;
        /// <summary>
        /// Layers the active file over the default-and-OEM map on first use. Save edits this map in
        /// place, and it stays cached until MCondeClearData or RecoverToFactorySetting resets it.
        /// </summary>
        public Dictionary<int, MFunction> MelroRixBindings
        {
            get
            {
                if(_melrorixBindings == null)
                {
                    _melrorixBindings = CoverMergeDictionary(DefaultAndOemConfigBindings, GetMCodeBinding(Path.Combine(machineViewModel.ActivePath, BindingFileName)));
                }
                return _melrorixBindings;
            }
        }

        /// <summary>
        /// Parses lines of the form NC.M&lt;n&gt; = &lt;value&gt;. A value of nil gives an empty
        /// MFunction, and PortOpen("x"), PortClose("x") or Action("x") give that kind with
        /// parameter x. Any other value or line is skipped. A later line with the same code
        /// replaces an earlier one, and a code too large for int throws OverflowException.
        /// </summary>
        private Dictionary<int, MFunction> GetMCodeBinding(string filePath)
        {
            Dictionary<int, MFunction> bindings = new Dictionary<int,MFunction>();
            if(!File.Exists(filePath))
            {
                return bindings;
            }
            string[] strs = File.ReadAllLines(filePath);
            foreach (string str in strs)
            {
                Match match = Regex.Match(str, @"\bNC.M(\d+)\s*=\s*(\S+)");
                if (match.Success)
                {
                    int key = int.Parse(match.Groups[1].Captures[0].Value);
                    string value =  match.Groups[2].Captures[0].Value;
                    if (value == "nil")
                    {
                        bindings[key] = MFunction.New();
                    }
                    else
                    {
                        Match m = Regex.Match(value, @"\b(\S+)\(\s*""(\S+)""\s*\)");
                        if (m.Success)
                        {
                            string type = m.Groups[1].Captures[0].Value;
                            string parameter = m.Groups[2].Captures[0].Value;
                            if(type == "PortOpen")
                            {
                                bindings[key] = MFunction.New(MFunction.FType.PortOpen, parameter);
                            }
                            else if (type == "PortClose")
                            {
                                bindings[key] = MFunction.New(MFunction.FType.PortClose, parameter);
                            }
                            else if (type == "Action")
                            {
                                bindings[key] = MFunction.New(MFunction.FType.Action, parameter);
                            }
                        }
                    }
                }
            }
            return bindings;
        }

        /// <summary>
        /// Copies first, or starts empty when first is null, then writes every pair of second over
        /// it, so second wins on a shared key. For example, {3:A, 5:B} merged with {5:C} gives
        /// {3:A, 5:C}, and neither input is changed.
        /// </summary>
        private Dictionary<int, T> CoverMergeDictionary<T>(Dictionary<int, T> first , Dictionary<int, T> second)
        {
            Dictionary<int,T> dic;
            if (first != null)
            {
                dic = new Dictionary<int, T>(first);
            }
            else
            {
                dic = new Dictionary<int, T>();
            }
            foreach (KeyValuePair<int, T> pair in second) 
            {
                dic[pair.Key] = pair.Value;
            }
            return dic;
        }

        /// <summary>
        /// Deleting the active file and dropping the cached map means the next lookup sees only the
        /// default and OEM layers. Each binding then takes the code found there, or null when its
        /// function is not bound there.
        /// </summary>
        internal void RecoverToFactorySetting()
        {
            File.Delete(Path.Combine(machineViewModel.ActivePath, BindingFileName));
            _melrorixBindings = null;
            foreach (MCodeBinding binding in TotalBindings)
            {
                binding.MCode = FindMCodeInMelroRixBindings(binding.Function);
            }
        }

        #region 添加
        /// <summary>
        /// Opens the add dialog modally on the user-defined default file, after asking for focus on
        /// its name box.
        /// </summary>
        internal void Add()
        {
            MCodeAdd mAdd = new MCodeAdd(MCodeManager.Instance.UsersDefineMCodeDefaultFile);
            mAdd.tbMCodeName.Focus();
            mAdd.ShowDialog();
        }
        #endregion
    }
}

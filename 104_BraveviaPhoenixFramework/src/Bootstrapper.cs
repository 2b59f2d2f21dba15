namespace Bravevia.Phoenix.Framework {
    /// <summary>
    /// Framework startup bootstrapper
    /// </summary>
    public class Bootstrapper {

        /// <summary>
        /// Only BootDir has no setter, and nothing shown assigns _bootDir, so it stays null.
        /// </summary>
        private string _bootDir;
        private string _defaultConfigDir;
        private string _oemconfigDir;
        private string _activeConfigDir;
        private string _addinsDir;
        private string _tocsDir;
        private string _uiDir;
        private string _machineDir;
        private string _dac;
        private string _shell;

        /// <summary>
        /// The shared instance and the lock exist but are never used in the code shown; Deserialize
        /// does not touch them.
        /// </summary>
        private static Bootstrapper bootstrapper = null;
        private static object lockObj = new object();

        /// <summary>
        /// Framework root directory
        /// </summary>
        public string BootDir {
            get {
                return _bootDir;
            }
        }

        public string DefaultConfigDir {
            get {
                return _defaultConfigDir;
            }
            set {
                _defaultConfigDir = value;
            }
        }

        public string OEMConfigDir {
            get {
                return _oemconfigDir;
            }
            set {
                _oemconfigDir = value;
            }
        }

        public string ActiveConfigDir {
            get {
                return _activeConfigDir;
            }
            set {
                _activeConfigDir = value;
            }
        }


        /// <summary>
        /// add-in modules directory
        /// </summary>
        public string AddInsDir {
            get {
                return _addinsDir;
            }
            set {
                _addinsDir = value;
            }
        }
        /// <summary>
        ///   tocs site directory
        /// </summary>
        public string TocsDir {
            get {
                return _tocsDir;
            }
            set {
                _tocsDir = value;
            }
        }
        /// <summary>
        /// Framework component UI directory
        /// </summary>
        public string UIDir {
            get {
                return _uiDir;
            }
            set {
                _uiDir = value;
            }
        }


        /// <summary>
        /// machine configuration directory
        /// </summary>
        public string MachineDir {
            get {
                return _machineDir;
            }
            set {
                _machineDir = value;
            }
        }
        /// <summary>
        /// Framework device access component directory
        /// </summary>
        public string DAC {
            get {
                return _dac;
            }
            set {
                _dac = value;
            }
        }
        /// <summary>
        /// Framework Flash shell directory
        /// </summary>
        public string Shell {
            get {
                return _shell;
            }
            set {
                _shell = value;
            }
        }


        /// <summary>
        /// Deserialize bootstrapper from file.
        /// </summary>
        /// <returns>A bootstrapper instance</returns>
        public static Bootstrapper Deserialize() {
            return null;
        }
    }
}

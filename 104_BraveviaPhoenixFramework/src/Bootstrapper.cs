/*
 * Loads the framework's folder layout from an XML file beside the program, once per process, and
 * gives later callers the same object. Deserialize takes a lock. On the first call it reads the
 * file with XmlSerializer, which fills the public settable folder properties. It then rewrites
 * each relative folder as an absolute path under the program folder and caches the result in a
 * static field. Later calls return that cached instance, and because the setters are public,
 * anything holding it can still change a folder after loading.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Bravevia.Phoenix.Extensions.Service;

namespace Bravevia.Phoenix.Framework {
    /// <summary>
    /// Framework startup bootstrapper
    /// </summary>
    public class Bootstrapper : IRunTimeEnv {
        /// <summary>
        /// Joined to the program folder in Deserialize; if the file is not there, XmlReader.Create
        /// throws on the first call.
        /// </summary>
        public const string FILE_NAME = "Bootstrapper.cfg";

        /// <summary>
        /// BootDir has no setter: Deserialize sets it to the program's folder.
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
        /// The instance read once by Deserialize.
        /// </summary>
        private static Bootstrapper bootstrapper = null;
        /// <summary>
        /// Guards the check-and-set of the cached instance, so two threads calling Deserialize at
        /// once read the file only one time.
        /// </summary>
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
            lock (lockObj) {
                if (bootstrapper == null) {
                    // Bin\Bootstrapper.cfg beside the program: <Bootstrapper><DefaultConfigDir>..</DefaultConfigDir>...;
                    // relative folders are taken from the program's folder (BootDir).
                    string bootDir = AppDomain.CurrentDomain.BaseDirectory;
                    Bootstrapper read;
                    // Comments and whitespace in the file are skipped. A missing or malformed file
                    // throws out of the lock, the cache stays null, and the next call tries again.
                    using (XmlReader reader = XmlReader.Create(Path.Combine(bootDir, FILE_NAME), new XmlReaderSettings { IgnoreComments = true, IgnoreWhitespace = true })) {
                        // XmlSerializer fills only public properties that have setters, so a
                        // BootDir element in the file would be passed over.
                        read = (Bootstrapper)new XmlSerializer(typeof(Bootstrapper)).Deserialize(reader);
                    }
                    // Maps an empty or absent entry to null and resolves any other entry against
                    // the program folder. For example, with bootDir C:\App\Bin\ and entry
                    // ..\Config it yields C:\App\Config. An absolute entry comes back only
                    // normalised, because Path.Combine keeps a rooted second argument as it is.
                    Func<string, string> full = dir => string.IsNullOrEmpty(dir) ? null : Path.GetFullPath(Path.Combine(bootDir, dir));
                    read._bootDir = bootDir;
                    read._defaultConfigDir = full(read._defaultConfigDir);
                    read._oemconfigDir = full(read._oemconfigDir);
                    read._activeConfigDir = full(read._activeConfigDir);
                    read._addinsDir = full(read._addinsDir);
                    read._tocsDir = full(read._tocsDir);
                    read._uiDir = full(read._uiDir);
                    read._machineDir = full(read._machineDir);
                    read._dac = full(read._dac);
                    // Cached only after the paths are resolved. Shell is not passed through full,
                    // so it keeps the text read from the file.
                    bootstrapper = read;
                }
                return bootstrapper;
            }
        }
    }
}

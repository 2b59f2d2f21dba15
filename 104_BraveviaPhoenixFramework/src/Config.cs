/*
 * A plain holder for one settable Name string, with no checks on its value.
 */
using System.Windows.Forms;

namespace Bravevia.Phoenix.Framework {
    public class Config {
        private string _name;

        public string Name {
            get {
                return _name;
            }
            set {
                _name = value;
            }
        }
    }
}

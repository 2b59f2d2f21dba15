/*
 * Checks a typed password against a stored one, kept per Flag either as a value under the current
 * user's Software\Phoenix registry key or as a key in the Password section of an ini file in the
 * config directory; IsSystemValid chooses between them. Value loads the stored password once and
 * caches it in passwordValue. InputPassword always reloads it, compares, and records the outcome
 * in State. The nested ModifyPassword writes a new password to the same store and then refreshes
 * the owner's cache. Setter-only properties act as triggers: assigning them runs an action, and
 * some ignore the assigned value.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using System.Windows;
using System.Text;
using System.IO;

namespace Bravevia.Phoenix.UI.Controls
{
    public class Password
    {
        /// <summary>
        /// File name and section used only when IsSystemValid is false; the file sits in
        /// Runtime.Instance.Setting.ConfigDir.
        /// </summary>
        const string passwordFile = "Password.ini";
        const string sectionName = "Password";
        #region window api function
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        #endregion
        /// <summary>
        /// Chains with remembered state off and registry storage on.
        /// </summary>
        public Password(string flag): this(flag, false, true)
        {
        }

        public Password(string flag, bool isremeberstate):this(flag, isremeberstate, true)
        {

        }
        private string passwordValue = String.Empty;
        /// <summary>
        /// An empty or whitespace flag is logged and replaced by a fixed flag, so lookups always
        /// have a key. Matching starts case-sensitive, and DefaultValue is what callers get when
        /// nothing is stored.
        /// </summary>
        public Password(string flag, bool isRemeberState, bool isSystemValid)
        {
            if (string.IsNullOrWhiteSpace(flag))
            {
                Log.Warning(Localizer.LS("UI.Controls.PasswordflagException", "Password Flag不能为空字符串。"));
                Flag = "MelroRix";
            }
            else
            {
                Flag = flag;
            }
            IsIgnoreCase = false;
            IsRememberState = isRemeberState;
            IsSystemValid = isSystemValid;
            DefaultValue = "melrorix";
            Modify = new ModifyPassword(this);
        }

        public string Flag { get; set; }

        public bool IsRememberState { get; set; }

        public bool IsIgnoreCase { get; set; }

        public bool IsSystemValid { get; set; }

        /// <summary>
        /// Result of the last comparison made through InputPassword; false until one succeeds.
        /// </summary>
        public bool State { get; private set; }

        public string Value
        {
            get
            {
                // A non-blank cache is returned without touching storage, so later changes to the
                // registry or ini file show up only after InputPassword reloads or ModifyPassword
                // sets the cache.
                if (!String.IsNullOrWhiteSpace(passwordValue))
                {
                    return passwordValue;
                }
                if (IsSystemValid)
                {
                    var keyroot = Registry.CurrentUser;
                    // CreateSubKey opens the key or creates it if absent, so reading Value can
                    // create Software\Phoenix as a side effect.
                    var sub = keyroot.CreateSubKey(@"Software\Phoenix");
                    if (sub == null)
                    {
                        passwordValue = DefaultValue;
                    }
                    else
                    {
                        var storedPassword = sub.GetValue(Flag);
                        if (storedPassword == null)
                        {
                            passwordValue = DefaultValue;
                        }
                        else
                        {
                            passwordValue = storedPassword.ToString();
                        }
                    }
                }
                else
                {

                    var file = Path.Combine(Runtime.Instance.Setting.ConfigDir, passwordFile);
                    if (!File.Exists(file))
                    {
                        passwordValue = DefaultValue;
                    }
                    else
                    {
                        StringBuilder temp = new StringBuilder(255);
                        // The API writes DefaultValue into the buffer when the key is missing, and
                        // it cuts off values longer than the 255-character buffer.
                        GetPrivateProfileString(sectionName, Flag, DefaultValue, temp, 255, file);
                        passwordValue = temp.ToString();
                    }
                }
                return passwordValue;
            }
            // Internal so that only ModifyPassword can refresh the cache after writing.
            internal set
            {
                passwordValue = value;
            }
        }

        public string DefaultValue { get; set; }

        /// <summary>
        /// Write-only: assigning the typed text reloads the stored password and sets State.
        /// </summary>
        public string InputPassword
        {
            set
            {
                // Once a correct password has been accepted with IsRememberState on, later inputs
                // are not checked and State stays true.
                if (IsRememberState && State)
                {
                    return;
                }
                //read the password value
                if (!IsSystemValid)
                {
                    var file = Path.Combine(Runtime.Instance.Setting.ConfigDir, passwordFile);
                    if (!File.Exists(file))
                    {
                        passwordValue = DefaultValue;
                    }
                    else
                    {
                        StringBuilder temp = new StringBuilder(255);
                        GetPrivateProfileString(sectionName, Flag, DefaultValue, temp, 255, file);
                        if (temp != null)
                        {
                            passwordValue = temp.ToString();
                        }
                        else
                        {
                            passwordValue = DefaultValue;
                        }
                    }
                }
                else
                {
                    var keyroot = Registry.CurrentUser;
                    // OpenSubKey returns null when the key does not exist, which falls back to
                    // DefaultValue.
                    var sub = keyroot.OpenSubKey(@"Software\Phoenix");
                    if (sub == null)
                    {
                        passwordValue = DefaultValue;
                    }
                    else
                    {
                        var storedPassword = sub.GetValue(Flag);
                        if (storedPassword == null)
                        {
                            passwordValue = DefaultValue;
                        }
                        else
                        {
                            passwordValue = storedPassword.ToString();
                        }
                    }
                }
                //ignore case
                if (IsIgnoreCase)
                {
                    // The cached value is stored lowercased, so Value returns it lowercased
                    // afterwards. For example, stored "Abc" and input "ABC" both become "abc", and
                    // State is true.
                    passwordValue = passwordValue.ToLower();
                    State = value.ToLower().Equals(passwordValue);

                }
                else
                {
                    State = value.Equals(passwordValue);
                }
            }
        }

        /// <summary>
        /// Assigning any value, true or false, opens the modal change dialog owned by the
        /// application's main window.
        /// </summary>
        public bool ShowModifyPasswordWindow
        {
            set
            {
                var modify = new ModifyPasswordWindow { PasswordOwner = this, Owner = Application.Current.MainWindow };
                modify.ShowDialog();
            }
        }

        public ModifyPassword Modify { get; private set; }

        /// <summary>
        /// Holds the new password in Value until Start is set to true, which persists it for the
        /// owner's Flag.
        /// </summary>
        public class ModifyPassword
        {
            Password owner;
            public ModifyPassword(Password p)
            {
                owner = p;
            }

            public string Value { get; set; }

            public bool Start
            {
                set
                {
                    try
                    {
                        // Only true triggers the write; false does nothing.
                        if (!value)
                        {
                            return;
                        }
                        if (!owner.IsSystemValid)
                        {
                            var file = Path.Combine(Runtime.Instance.Setting.ConfigDir, passwordFile);
                            // GetPrivateProfileString discards the surrounding quotes when
                            // reading, so the stored value reads back without them.
                            string tmp = "\'" + Value + "\'";
                            WritePrivateProfileString(sectionName, owner.Flag, tmp, file);
                        }
                        else
                        {
                            var keyroot = Registry.CurrentUser;
                            var sub = keyroot.CreateSubKey(@"Software\Phoenix");
                            sub.SetValue(owner.Flag, Value);
                        }
                        // Updates the owner's cache so Value returns the new password without
                        // reading storage again.
                        owner.Value = Value;
                    }
                    catch (Exception ex)
                    {
                        // Any failure while writing is only logged. Because the exception skips
                        // the cache update, the owner keeps its previous Value.
                        Log.Warning(ex.Message);
                    }
                }
            }
        }
    }
}

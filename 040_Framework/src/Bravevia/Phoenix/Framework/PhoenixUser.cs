/*
 * Holds one user's login state and password. The password is read lazily, from the registry or the
 * INI file according to IsSystemValid, and kept in passwordValue. Login, password change, reset
 * and logout are available both as setter-only properties and as methods; the methods either call
 * the setters or repeat their logic. Every comparison respects IsIgnoreCase.
 */
namespace Bravevia.Phoenix.Framework
{
    public class PhoenixUser
    {
        /// <summary>
        /// Null means not loaded yet; a reset sets it back to null so the next read goes to storage
        /// again.
        /// </summary>
        string passwordValue;
        public bool IsIgnoreCase { get; set; } = true;
        /// <summary>
        /// True selects the registry, false the INI file. Change it before the first password read,
        /// or the cached value still comes from the old source.
        /// </summary>
        public bool IsSystemValid { get; set; } = true;

        internal PhoenixUser(string name, string level, string def, bool isAutoLogin)
        {
            this.Name = name;
            this.Level = level;
            this.DefaultValue = def;
            this.IsLogin = isAutoLogin;
        }

        internal PhoenixUser(string name, IPhoenixUserCfg cfg) :
            this(name, cfg.Level, cfg.DefaultValue, cfg.IsAutoLogin) { }

        public string Name { get; private set; }
        public string Level { get; private set; }
        public bool IsLogin { get; private set; }
        public string DefaultValue { get; }

        private string Password
        {
            get
            {
                // Once loaded, storage is not consulted again until a reset.
                if(passwordValue != null) return passwordValue;

                if (IsSystemValid)
                {
                    passwordValue = AuthenticationHelper.ReadFromRegistry(Name, DefaultValue);
                }
                else
                {
                    passwordValue = AuthenticationHelper.ReadFromIni(Name, DefaultValue);
                }

                return passwordValue;
            }
        }

        public string Certificate
        {
            set
            {
                // A mismatch leaves IsLogin unchanged, so a wrong attempt does not log out a user
                // who is already logged in.
                if (string.Compare(value, Password, IsIgnoreCase) == 0)
                {
                    IsLogin = true;
                }
            }
        }

        public string ModifyPassword
        {
            set
            {
                // Only a logged-in user can set a password this way, and null is ignored.
                if (!IsLogin) return;
                if (value == null) return;

                passwordValue = value;

                if (IsSystemValid)
                {
                    AuthenticationHelper.WriteToRegistry(Name, value);
                }
                else
                {
                    AuthenticationHelper.WriteToIni(Name, value);
                }
            }
        }

        public bool ResetPassword
        {
            set
            {
                if (!value) return;

                passwordValue = null;
                // Logs the user out before the stored entry is removed. The next Password read
                // then falls back to DefaultValue.
                LogOff = true;

                if (IsSystemValid)
                {
                    AuthenticationHelper.ResetRegistry(Name);
                }
                else
                {
                    AuthenticationHelper.ResetIni(Name);
                }
            }
        }

        public bool LogOff
        {
            set
            {
                if (value) IsLogin = false;
            }
        }

        public bool CheckPassword(string input)
        {
            // Only compares; login state is not touched.
            return string.Compare(input, Password, IsIgnoreCase) == 0;
        }

        public bool LogIn(string input)
        {
            Certificate = input;

            // Returns IsLogin, so an already logged-in user gets true even with wrong input.
            return IsLogin;
        }

        public bool ChangePassword(string oldPassword, string newPassword)
        {
            // Needs only the old password to match; being logged in is not required here.
            if (string.Compare(oldPassword, Password, IsIgnoreCase) != 0)
            {
                return false;
            }

            passwordValue = newPassword;

            if (IsSystemValid)
            {
                AuthenticationHelper.WriteToRegistry(Name, newPassword);
            }
            else
            {
                AuthenticationHelper.WriteToIni(Name, newPassword);
            }
            return true;
        }

        public bool ResetPasswordToDefault()
        {
            // Always reports true, whatever the storage call returned.
            ResetPassword = true;

            return true;
        }

        public bool LogOut()
        {
            IsLogin = false;

            return true;
        }
    }
}

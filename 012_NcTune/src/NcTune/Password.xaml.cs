/*
 * A modal WPF dialog that checks a typed password against a value stored under the current user's
 * registry, falling back to a built-in default, and reports the result to its caller through
 * DialogResult.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace NcTune
{
    public partial class Password : Window
    {
        private string DefaultValue = "melrorix";
        private string Flag = "Manufacturer";
        public Password()
        {
            InitializeComponent();
            pwdManufacturer.Focus();
        }
        
        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // OpenSubKey returns null when the key does not exist, which sends the check to the
            // default value; the key is opened read-only.
            RegistryKey subKey = Registry.CurrentUser.OpenSubKey(@"Software\Phoenix");
            string pwdPath = string.Empty;
            if (subKey == null)
            {
                pwdPath = DefaultValue;
            }
            else
            {
                object value = subKey.GetValue(Flag);
                if (value == null)
                {
                    pwdPath = DefaultValue;
                }
                else
                {
                    pwdPath = value.ToString();
                }
            }
            // The comparison is ordinal and case-sensitive; a match makes ShowDialog return true,
            // while a mismatch leaves the dialog open for another attempt.
            if (pwdManufacturer.Password.Equals(pwdPath))
            {
                this.DialogResult = new bool?(true);
                this.Close();
            }
            else
            {
                MessageBox.Show("密码输入错误");
            }
        }
        
        private void BtnConfirm_Cancel(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to false makes the caller's ShowDialog return false.
            this.DialogResult = new bool?(false);
            this.Close();
        }
    }
}

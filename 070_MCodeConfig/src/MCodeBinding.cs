/*
 * Wraps one machine function and its optional M code number for data binding. Each real change to
 * the number marks the owning view model as modified and raises a change notification. When the UI
 * language changes it raises a change for the display name, so bound views read the description
 * again.
 */
using System.ComponentModel;
using ICSharpCode.SharpDevelop;
using Machine;

namespace MCodeConfig
{
    public class MCodeBinding : INotifyPropertyChanged
    {
        MCodeViewModel Owner;
        
        private int? mCode = null;
        // MCode 代码
        public int? MCode
        {
            get { return this.mCode; }
            set
            {
                // Only a real change marks the owner and notifies listeners. Assigning the same
                // value, including null over null, does nothing.
                if (this.mCode != value)
                {
                    this.mCode = value;
                    Owner.IsModified = true;
                    this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("MCode"));
                }
            }
        }

        public MCodeBinding(int? code, MFunction func, MCodeViewModel owner)
        {
            // Owner is set first because the MCode assignment below goes through the setter, which
            // writes Owner.IsModified whenever code is not null.
            this.Owner = owner;
            this.MCode  = code;
            this.Function = func;
            SD.ResourceService.LanguageChanged += delegate
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ShowName"));
            };
        }
                
        #region Validation

        private bool IsValidMCode(int? code)
        {
            return code == null || code > 0;
        }
        #endregion

        public string ShowName => this.Function.Description;

        internal MFunction Function {
            get; private set;
        }
        
        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        
        #endregion
    }
}

/*
 * Turns one add-in tree codon into a bindable start-page entry. The constructor reads the class,
 * icon, insertbefore and insertafter properties, loads the icon, fills Content through UpdateText,
 * and picks an ICommand by codon name. Pad codons get a command that brings matching pads to the
 * front. MenuItem and SubMenuItem codons get an InjectionCommand wrapping an instance of the named
 * command type. Other names leave ExecuteCommand null. UpdateText can be called again later to
 * recompute Content and raise PropertyChanged.
 */
using GalaSoft.MvvmLight.CommandWpf;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;

namespace NcTune
{
    public class InjectionEntity : INotifyPropertyChanged
    {
        internal Codon Codon;
        internal string Class { set; get; } = string.Empty;

        internal string IconPath { set; get; } = string.Empty;

        public string Content { set; get; }= string.Empty;

        internal string InsertBefore { set; get; }= string.Empty;

        internal string InsertAfter { set; get; }= string.Empty;
   
        public List<InjectionEntity> ChildNodes { set; get; } = new List<InjectionEntity>();

        private readonly bool isEnabled;
        public InjectionEntity(Codon codon,bool isEnabled)
        {
            this.Codon = codon;
            this.isEnabled = isEnabled;
            this.Class = codon.Properties.Contains("class") ? codon.Properties["class"] : string.Empty;
            // Without an icon property the entry falls back to the MenuIcons.Common resource, so
            // the image lookup below normally runs.
            this.IconPath = codon.Properties.Contains("icon") ? codon.Properties["icon"] : "MenuIcons.Common";
            this.InsertBefore = codon.Properties.Contains("insertbefore") ? codon.Properties["insertbefore"] : string.Empty;
            this.InsertAfter  = codon.Properties.Contains("insertafter") ? codon.Properties["insertafter"] : string.Empty;

            // A failed image lookup is swallowed and leaves ImageSource null rather than stopping
            // construction.
            try
            {
                if (!string.IsNullOrEmpty(this.IconPath))
                    this.ImageSource = SD.ResourceService.GetImageSource(this.IconPath);
            }
            catch
            { }

            UpdateText();

            switch (codon.Name)
            {
                case "Pad":
                    this.ExecuteCommand = CreatePadCommand();
                    break;
                case "MenuItem":
                case "SubMenuItem":
                    this.ExecuteCommand = CreateCommand();
                    break;
                default:break;
            }
        }

        public ImageSource ImageSource { set; get; }
        public ICommand ExecuteCommand { set; get; }

        private void ShowPadDescriptor()
        {
            // There is no early exit, so if several pads share the class, each one is brought to
            // the front in collection order.
            foreach (PadDescriptor item in SD.Workbench.PadContentCollection)
            {
                if (item.Class == this.Class)
                {
                    item.BringPadToFront();
                }
            }
        }

        private ICommand CreatePadCommand()
        {
            // isEnabled is fixed at construction, so CanExecute never changes for this entry.
            Func<bool> can_execute = () =>
            {
                return isEnabled;
            };

            return new RelayCommand(ShowPadDescriptor, can_execute, true);
        }

        private ICommand CreateCommand()
        {
            AbstractMenuCommand command = null;
            if (!string.IsNullOrWhiteSpace(this.Class))
            {
                // When the class is blank or the add-in cannot find the type, command stays null,
                // and the returned InjectionCommand is disabled and does nothing when run.
                Type type = this.Codon.AddIn.FindType(this.Class);
                if (type != null)
                {
                    command = (AbstractMenuCommand)Activator.CreateInstance(type);
                }
            }

            if (command != null)
            {
                // Gives the created command the same codon this entry was built from.
                command.Codon = this.Codon;
            }

            return new InjectionCommand(command,isEnabled);
        }

        /// <summary>
        /// Reads the shared static value set by StartPageUIManager; a later change to it raises no
        /// PropertyChanged here.
        /// </summary>
        public double StartPageFontSize { get { return StartPage.StartPageUIManager.startPageFontSize; } }

        public void UpdateText()
        {
            try
            {
                if(this.Codon.Name=="Pad")
                {
                    // Pads take their text from title, menu items from label; any other codon name
                    // keeps the previous Content.
                    this.Content = this.Codon.Properties.Contains("title") ? this.Codon.Properties["title"] : string.Empty;
                }
                else if(this.Codon.Name == "MenuItem" || this.Codon.Name == "SubMenuItem")
                {
                    this.Content= this.Codon.Properties.Contains("label") ? this.Codon.Properties["label"] : string.Empty;

                }

                if (!string.IsNullOrEmpty(this.Content)) 
                {
                    // StringParser resolves ${...} tags in the text, so rerunning this after a
                    // language change yields the new wording.
                    this.Content = StringParser.Parse(this.Content);
                    if(this.Codon.Name == "MenuItem" || this.Codon.Name == "SubMenuItem")
                    {
                        // Menu text with an ampersand loses everything from its first parenthesis
                        // on: "Open (&O)" has '(' at index 5, so Remove(5) leaves "Open " with its
                        // trailing space.
                        if(this.Content.Contains("&") && this.Content.IndexOf('(') >= 0)
                        {
                            this.Content=this.Content.Remove(this.Content.IndexOf('('));  
                        }
                    }
                    // Only reached for non-empty text, so a label that resolves to empty raises no
                    // notification.
                    NotifyPropertyChanged("Content");
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Notify changes
        /// </summary>
        /// <param name="propertyName">Property name</param>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}

/*
 * Code-behind for a modal message box with up to three buttons. Each click stores which button was
 * pressed in Result and closes the window. On load, any parenthesised text in a button's caption
 * is read as a WPF Key name and mapped to that button's click handler, so a caption such as
 * "Yes(Y)" lets the Y key press it. OnPreviewKeyDown then looks up each key press in that map.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Packup.Library
{
    /// <summary>
    /// Interaction logic for FormMessageBox.xaml
    /// </summary>
    public partial class MessageBoxWindow : Window
    {
        /// <summary>
        /// Filled in Window_Loaded from the button captions and maps a key to the click handler it
        /// triggers. It stays empty until the window has loaded.
        /// </summary>
        private Dictionary<Key, Action<object, RoutedEventArgs>> hotKeyAction;

        public MessageBoxWindow()
        {
            InitializeComponent();
            hotKeyAction = new Dictionary<Key, Action<object, RoutedEventArgs>>();
        }
        //去掉头部图标
        protected override void OnSourceInitialized(EventArgs e)
        {
            IconHelper.RemoveIcon(this);
        }


        /// <summary>
        /// Only the three click handlers set this. If the window is closed any other way, it keeps
        /// its default value.
        /// </summary>
        public SetupMessageBoxButton Result { get; set; }

        private void Button1_Click(object sender, RoutedEventArgs e)
        {
            Result = SetupMessageBoxButton.Button1;
            this.Close();
        }

        private void Button2_Click(object sender, RoutedEventArgs e)
        {
            Result = SetupMessageBoxButton.Button2;
            this.Close();
        }

        private void Button3_Click(object sender, RoutedEventArgs e)
        {
            Result = SetupMessageBoxButton.Button3;
            this.Close();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // These navigation and activation keys pass straight through and are never looked up.
            // Focus movement and Space on a focused button keep working even if a caption names
            // one of these keys.
            if (e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Tab || e.Key == Key.Space)
            {
                return;
            }

            if (hotKeyAction.ContainsKey(e.Key))
            {
                var value = hotKeyAction[e.Key];
                // Marks the key as handled so the focused control does not also process it.
                e.Handled = true;
                value.Invoke(this, e);
            }
        }

        /// <summary>
        /// Matches a parenthesised group whose nested parentheses are balanced, using .NET
        /// balancing groups. In "Save(S)" it matches "(S)".
        /// </summary>
        public const string SQUARE_BRACKETS_BALANCED = @"\([^()]*(((?'Open'\()[^()]*)+((?'-Open'\))[^()]*)+)*(?(Open)(?!))\)";
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var buttonConfig = new Dictionary<string, Action<object, RoutedEventArgs>>();
            buttonConfig.Add(Button1.Content.ToString(), Button1_Click);
            buttonConfig.Add(Button2.Content.ToString(), Button2_Click);
            buttonConfig.Add(Button3.Content.ToString(), Button3_Click);

            var regex = new Regex(SQUARE_BRACKETS_BALANCED, RegexOptions.Multiline);
            foreach (var item in buttonConfig)
            {
                var match = regex.Match(item.Key).Value;
                if (!string.IsNullOrEmpty(match))
                {
                    try
                    {
                        // Trim strips every leading and trailing parenthesis, so "(S)" becomes
                        // "S". Enum.Parse is case-sensitive, so "(s)" or a name that is not a key
                        // throws, and the empty catch skips that caption.
                        match = match.Trim(new char[] { '(', ')' });
                        var key = (Key)Enum.Parse(typeof(Key), match);
                        // Buttons are processed in order 1, 2, 3, so if two captions name the same
                        // key, the later button wins.
                        if (hotKeyAction.ContainsKey(key))
                        {
                            hotKeyAction[key] = item.Value;
                        }
                        else
                        {
                            hotKeyAction.Add(key, item.Value);
                        }
                    }
                    catch { }
                }
            }
        }

    }
}

/*
 * Holds the settings for a label with a top-left area, a middle area and a bottom-right area: font
 * sizes, color strings, and which captions from a fixed list the first two areas show. Two shared
 * instances are created lazily and differ only in the XML file name they use. The check box
 * builders create one box per caption. Checking or unchecking a box updates the matching
 * LabelChooseInfo list and rebuilds a joined display string, which raises PropertyChanged for
 * binding. Save and Read move the public fields through XmlProvider, and Read takes the first of
 * three config directories that holds the file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Wood.UI.Controls
{
    [Serializable]
    public class BreakingLabelInfoSetViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// File name only, combined with a config directory by both save and read; it is set solely
        /// by the two instance getters.
        /// </summary>
        private string xmlFileName;
        /// <summary>
        /// Backing fields for the two shared instances, created on first access.
        /// </summary>
        private static BreakingLabelInfoSetViewModel breakWindowInstance;
        private static BreakingLabelInfoSetViewModel previewWindowInstance;

        /// <summary>
        /// Captions offered as check boxes. A caption's index here becomes its check box Tag and
        /// its LabelChooseInfo ID, so inserting or reordering entries shifts what IDs already saved
        /// in XML refer to.
        /// </summary>
        public KeyValuePair<string, bool>[] checkBoxContents =
        {
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.SizeX", "X尺寸"), true),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.SizeY", "Y尺寸"), true),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.LeftBottomPoxX", "左下X"), true),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.LeftBottomPoxY", "左下Y"), true),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.LabelLengthX", "标签X尺寸"), true),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.LabelLengthY", "标签Y尺寸"), true),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.Custom", "客户"), false),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.PositioningNumber", "定位号"), false),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.GoodsShelves", "货架"), false),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.OrderNum", "订单号"), false),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.Note1", "注释1"), false),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.Note2", "注释2"), false),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.Note3", "注释3"), false),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.Note4", "注释4"), false),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.Note5", "注释5"), false),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.Note6", "注释6"), false),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.Note7", "注释7"), false),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.Note8", "注释8"), false),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.Note9", "注释9"), true),
            new KeyValuePair<string, bool>(Localizer.LS("Wood.UI.Controls.Note10", "注释10"), true)
        };

        /// <summary>
        /// Joined display strings for the two areas; they start empty and are rebuilt only by the
        /// check handlers.
        /// </summary>
        private string leftTopLabelContent = string.Empty;
        private string middleLabelContent = string.Empty;

        /// <summary>
        /// Public fields carried by the XML save and read; these defaults stay in effect when no
        /// file is found.
        /// </summary>
        public int LeftTopFontSize = 22;
        public List<LabelChooseInfo> LeftTopLabelContents = new List<LabelChooseInfo>();
        public string LeftTopTypefaceBrushString = "#FF000000";
        public int MiddleFontSize = 40;
        public List<LabelChooseInfo> MiddleLabelContents = new List<LabelChooseInfo>();
        public string MiddleTypefaceBrushString = "#FF000000";
        public int RightBottomFontSize = 30;
        public string RightBottomTypefaceBrushString = "#FF000000";

        /// <summary>
        /// Private, so the only instances are the two handed out by the static getters.
        /// </summary>
        private BreakingLabelInfoSetViewModel()
        {
        }

        public static BreakingLabelInfoSetViewModel BreakWindowInstance
        {
            get
            {
                // Built on first access with its file name; every later call returns the same
                // object.
                if (breakWindowInstance == null)
                    breakWindowInstance = new BreakingLabelInfoSetViewModel
                    {
                        xmlFileName = "BreakingLabelInfoSet.xml"
                    };
                return breakWindowInstance;
            }
        }

        public static BreakingLabelInfoSetViewModel PreviewWindowInstance
        {
            get
            {
                // Same lazy pattern as the break instance, but with the preview file name.
                if (previewWindowInstance == null)
                    previewWindowInstance = new BreakingLabelInfoSetViewModel
                    {
                        xmlFileName = "PreviewLabelInfoSet.xml"
                    };
                return previewWindowInstance;
            }
        }

        /// <summary>
        /// Each call creates a fresh set of check boxes, all wired to the same LeftTopLabelContents
        /// list, so several sets would share one selection.
        /// </summary>
        public List<CheckBox> AddLeftTopLabelInfoCheckBox()
        {
            var checkBoxs =
                AddLabelInfoCheckBox(
                    LeftTopCheck_Checked,
                    LeftTopCheck_Unchecked);
            return checkBoxs;
        }

        public List<CheckBox> AddMiddleLabelInfoCheckBox()
        {
            var checkBoxs =
                AddLabelInfoCheckBox(
                    MiddleCheck_Checked,
                    MiddleCheck_Unchecked);
            return checkBoxs;
        }

        /// <summary>
        /// Produces one box per caption, so 20 captions give 20 boxes tagged 0 through 19.
        /// </summary>
        private List<CheckBox> AddLabelInfoCheckBox(RoutedEventHandler checkedAction, RoutedEventHandler uncheckedAction)
        {
            var checkBoxs = new List<CheckBox>();
            for (var i = 0; i < checkBoxContents.Length; i++)
            {
                var checkBox = new CheckBox();
                checkBox.Content = checkBoxContents[i].Key;
                checkBox.Margin = new Thickness(5);
                checkBox.Width = 170;
                // Handlers are attached before any state is set, so setting IsChecked on a
                // returned box runs them and updates the list.
                checkBox.Checked += checkedAction;
                checkBox.Unchecked += uncheckedAction;
                // The boxed index is read back with Convert.ToInt32 and used as the
                // LabelChooseInfo ID.
                checkBox.Tag = i;
                checkBoxs.Add(checkBox);
            }

            return checkBoxs;
        }

        /// <summary>
        /// Not serialized. The setter raises PropertyChanged so bound views refresh whenever a
        /// check handler rebuilds the text.
        /// </summary>
        [XmlIgnore]
        public string LeftTopLabelContent
        {
            get { return leftTopLabelContent; }
            set
            {
                leftTopLabelContent = value;
                RaisePropertyChanged("LeftTopLabelContent");
            }
        }

        [XmlIgnore]
        public string MiddleLabelContent
        {
            get { return middleLabelContent; }
            set
            {
                middleLabelContent = value;
                RaisePropertyChanged("MiddleLabelContent");
            }
        }


        private void LeftTopCheck_Checked(object sender, RoutedEventArgs e)
        {
            // Relies on the sender being one of the boxes built above, with a string Content and
            // an int Tag.
            var checkBox = sender as CheckBox;
            var labelChooseInfo = new LabelChooseInfo
            {
                ID = Convert.ToInt32(checkBox.Tag),
                Content = (string) checkBox.Content
            };
            // Guards against duplicates. If the ID is already listed, for example in a list loaded
            // from file, no second entry is added, but the display string is still rebuilt.
            var firstKeyIndex =
                LeftTopLabelContents.FindIndex(it => it.ID == Convert.ToInt32(checkBox.Tag));
            if (firstKeyIndex == -1)
            {
                // Appending keeps the checking order, not the array order. Checking index 3 and
                // then index 0 puts the caption at index 3 first in the joined text.
                LeftTopLabelContents.Add(labelChooseInfo);
            }
            LeftTopLabelContent = Check_UncheckedOrChecked(LeftTopLabelContents);
        }

        private void LeftTopCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            var firstKeyIndex =
                LeftTopLabelContents.FindIndex(it => it.ID == Convert.ToInt32(checkBox.Tag));
            // An ID that is not listed leaves the list and the display string unchanged and raises
            // no notification.
            if (firstKeyIndex == -1) return;
            LeftTopLabelContents.RemoveAt(firstKeyIndex);
            LeftTopLabelContent = Check_UncheckedOrChecked(LeftTopLabelContents);
        }

        /// <summary>
        /// Mirrors the top-left handler but works on the middle list and string.
        /// </summary>
        private void MiddleCheck_Checked(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            var labelChooseInfo = new LabelChooseInfo
            {
                ID = Convert.ToInt32(checkBox.Tag),
                Content = (string) checkBox.Content
            };
            var firstKeyIndex =
                MiddleLabelContents.FindIndex(it => it.ID == Convert.ToInt32(checkBox.Tag));
            if (firstKeyIndex == -1)
                MiddleLabelContents.Add(labelChooseInfo);
            MiddleLabelContent = Check_UncheckedOrChecked(MiddleLabelContents);
        }

        private void MiddleCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            var firstKeyIndex =
                MiddleLabelContents.FindIndex(it => it.ID == Convert.ToInt32(checkBox.Tag));
            if (firstKeyIndex == -1) return;
            MiddleLabelContents.RemoveAt(firstKeyIndex);
            MiddleLabelContent = Check_UncheckedOrChecked(MiddleLabelContents);
        }

        /// <summary>
        /// Joins the Content values with "__". For example, "A", "B", "C" gives "A__B__C", and an
        /// empty list gives an empty string. The test checks whether the joined text is still
        /// empty, so an item with empty Content at the start adds neither text nor a separator.
        /// </summary>
        private string Check_UncheckedOrChecked(List<LabelChooseInfo> labelContents)
        {
            var content = string.Empty;
            if (labelContents.Count > 0)
                foreach (var labelInfo in labelContents)
                    if (content == string.Empty)
                        content = labelInfo.Content;
                    else
                        content = content + "__" + labelInfo.Content;
            return content;
        }

        public void SaveBreakingLabelInfoSet()
        {
            try
            {
                // Saves only to ActiveConfigDir, writing the whole object through XmlProvider with
                // its runtime type.
                var userPath = Path.Combine((string) Bravevia.Phoenix.Framework.Phoenix.G.Setting.ActiveConfigDir,
                    xmlFileName);
                XmlProvider.SaveToXml(userPath, this, GetType());
            }
            catch (Exception ex)
            {
                // A failure is logged with its message and swallowed, so the caller receives no
                // error.
                Log.Inner("BreakingLabelInfoSet_SaveFile:" + ex.Message, null);
            }
        }

        public void ReadBreakingLabelInfoSet()
        {
            try
            {
                // Looks in ActiveConfigDir first, then OEMConfigDir, then DefaultConfigDir, and
                // keeps the first path whose file exists.
                var path = Path.Combine((string) Bravevia.Phoenix.Framework.Phoenix.G.Setting.ActiveConfigDir,
                    xmlFileName);
                if (!File.Exists(path))
                {
                    path = Path.Combine((string) Bravevia.Phoenix.Framework.Phoenix.G.Setting.OEMConfigDir,
                        xmlFileName);
                    if (!File.Exists(path))
                    {
                        path = Path.Combine((string) Bravevia.Phoenix.Framework.Phoenix.G.Setting.DefaultConfigDir,
                            xmlFileName);
                    }
                }

                // If none of the three holds the file, the event is logged and every field keeps
                // its current value.
                if (!File.Exists(path))
                {
                    Log.Inner("BreakingLabelInfoSetxml_NoExist", null);
                    return;
                }
                var loaded = XmlProvider.LoadFromXml(path,
                    GetType());
                // A null result or an object of another type fails this test, so nothing is
                // copied.
                if (loaded is BreakingLabelInfoSetViewModel)
                {
                    var breakLabelInfoSet = loaded as BreakingLabelInfoSetViewModel;
                    // Copies only the persisted fields. Both lists are replaced by the loaded list
                    // objects, and the joined display strings are not recomputed here.
                    LeftTopFontSize = breakLabelInfoSet.LeftTopFontSize;
                    LeftTopTypefaceBrushString = breakLabelInfoSet.LeftTopTypefaceBrushString;
                    LeftTopLabelContents = breakLabelInfoSet.LeftTopLabelContents;
                    MiddleFontSize = breakLabelInfoSet.MiddleFontSize;
                    MiddleTypefaceBrushString = breakLabelInfoSet.MiddleTypefaceBrushString;
                    MiddleLabelContents = breakLabelInfoSet.MiddleLabelContents;
                    RightBottomFontSize = breakLabelInfoSet.RightBottomFontSize;
                    RightBottomTypefaceBrushString = breakLabelInfoSet.RightBottomTypefaceBrushString;
                }
            }
            catch (Exception ex)
            {
                // Any exception from path lookup or loading is logged and swallowed.
                Log.Inner("ReadColumnVisibilityAbnormal" + ex.Message, null);
            }
        }

        #region 属性通知

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no subscribers the null check makes this a no-op.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}

/*
 * Builds a grid of tool compensation rows for one channel and guards which cells may be edited.
 * The constructor reads the channel's compensation list, registers itself as the shared Instance,
 * and wraps each list entry's fields as ParameterEntity objects held by name. OnBeginningEdit maps
 * the grid column to one of those names and asks the parameter whether editing is allowed under
 * this channel's condition tag. ToolCompenstionValidationRule later reaches the rows through
 * Instance and CurrentItem.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;
using Bravevia.Phoenix.MotionControl.Channel;
using System.IO;
using System.Windows;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Framework;

namespace NcTune
{
    public class InnerToolCompensationsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Built as "C_" plus the channel index, so channel 2 gives "C_2". It is copied onto a
        /// parameter just before that parameter checks whether it may be edited.
        /// </summary>
        string conditionTag = "";

        /// <summary>
        /// Set only by a constructor that gets a non-null channel. The last such construction wins.
        /// </summary>
        private static InnerToolCompensationsViewModel instance;

        #region 单例实现
        public static InnerToolCompensationsViewModel Instance
        {
            get
            {
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// ToolCompenstionValidationRule looks up its parameter in this row. Nothing in this class
        /// assigns it.
        /// </summary>
        public ToolCompenstionEntity CurrentItem
        {
            get;
            set;
        }

        public InnerToolCompensationsViewModel(Channel channel)
        {
            // With no channel, the method returns before Instance and Source are set, so both stay
            // null.
            if (channel == null)
            {
                Log.Warning("当前通道为空！");
                return;
            }
            conditionTag = "C_" + channel.Index.ToString();

            string compensationParam = string.Format("Phoenix.G.{0}.CutterCompensations.Compensations", channel.Name);

            instance = this;
            var compens = Phoenix.GetObject(compensationParam) as List<CutterCompensation>;
            // If the object at that path is missing or is not a List<CutterCompensation>, Source
            // also stays null.
            if (compens == null)
                return;
            Source = new ObservableCollection<ToolCompenstionEntity>();

            const string tempPath = "{0}[{1}].{2}";
            // Rows start at list index 1, so element 0 gets no row. A list of 5 gives 4 rows, for
            // indices 1 to 4.
            for (int i = 1; i < compens.Count; i++)
            {
                ToolCompenstionEntity entity = new ToolCompenstionEntity();
                // Each path reads like "Phoenix.G.<channel
                // name>.CutterCompensations.Compensations[3].Diameter". The key strings must match
                // the names used by the edit switch and by the validation rule's Flag.
                entity.Items.Add("Diameter", ParameterEntity.Create(string.Format(tempPath, compensationParam, i, "Diameter")));
                entity.Items.Add("Index", ParameterEntity.Create(string.Format(tempPath, compensationParam, i, "Index")));
                entity.Items.Add("DiameterWear", ParameterEntity.Create(string.Format(tempPath, compensationParam, i, "DiameterWear")));
                entity.Items.Add("Length", ParameterEntity.Create(string.Format(tempPath, compensationParam, i, "Length")));
                entity.Items.Add("LengthWear", ParameterEntity.Create(string.Format(tempPath, compensationParam, i, "LengthWear")));

                Source.Add(entity);
            }
        }

        public ObservableCollection<ToolCompenstionEntity> Source
        {
            get;
            private set;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            DataGridCellInfo currentCell = (sender as DataGrid).CurrentCell;
            object item = currentCell.Item;
            int index = currentCell.Column.DisplayIndex;
            string paramName = "";
            // Columns 1 to 4 map to the editable fields. Column 0 and any other column return
            // early, so their edits go ahead with no condition check.
            switch (index)
            {
                case 1:
                    paramName = "Diameter";
                    break;
                case 2:
                    paramName = "DiameterWear";
                    break;
                case 3:
                    paramName = "Length";
                    break;
                case 4:
                    paramName = "LengthWear";
                    break;
                default:
                    return;
            }
            var param = (item as ToolCompenstionEntity).Items[paramName];
            // The tag must be set before CheckCondition, because the check depends on this
            // channel's condition.
            param.ConditionTag = this.conditionTag;
            string tip = string.Empty;
            bool canEdit = param.CheckCondition(ref tip);
            if (!canEdit)
            {
                Log.Warning(tip);
                // If the condition fails, the reason is logged and the cell never enters edit
                // mode.
                e.Cancel = true;
            }
        }

    }
}

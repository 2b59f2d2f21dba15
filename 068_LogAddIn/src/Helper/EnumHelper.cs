/*
 * Reads an enum's members through reflection and returns them as EnumModel items. Each item
 * carries the numeric value, the member name and the text of the member's DescriptionAttribute, in
 * either a List or an ObservableCollection. A separate lookup returns one member's description by
 * name.
 */
using Log.AddIn.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Log.AddIn.Helper
{
    public class EnumHelper
    {
        public static List<EnumModel> EnumToList<T>()
        {
            List<EnumModel> list = new List<EnumModel>();
            foreach (var item in Enum.GetValues(typeof(T)))
            {
                EnumModel model = new EnumModel();
                // The attribute is read from the enum field whose name matches the value; a member
                // without a DescriptionAttribute keeps the model's default Description.
                object[] objAttrs = item.GetType().GetField(item.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true);
                if (objAttrs != null && objAttrs.Length > 0)
                {
                    System.ComponentModel.DescriptionAttribute desc = objAttrs[0] as System.ComponentModel.DescriptionAttribute;
                    model.Description = desc.Description;
                }
                // Each value is converted to int for EnumValue, so for EFlagType Warning gives 1
                // and Inner gives 3.
                model.EnumValue = Convert.ToInt32(item);
                model.EnumName = item.ToString();
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// Builds the same items in the same order as EnumToList, in a collection that raises
        /// change notifications.
        /// </summary>
        public static ObservableCollection<EnumModel> EnumToObservableCollection<T>()
        {
            ObservableCollection<EnumModel> list = new ObservableCollection<EnumModel>();
            foreach (var item in Enum.GetValues(typeof(T)))
            {
                EnumModel model = new EnumModel();
                object[] objAttrs = item.GetType().GetField(item.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true);
                if (objAttrs != null && objAttrs.Length > 0)
                {
                    System.ComponentModel.DescriptionAttribute desc = objAttrs[0] as System.ComponentModel.DescriptionAttribute;
                    model.Description = desc.Description;
                }
                model.EnumValue = Convert.ToInt32(item);
                model.EnumName = item.ToString();
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// Compares names case-sensitively against each member and returns string.Empty when no
        /// member matches or the match has no DescriptionAttribute. For EFlagType, "Error" yields
        /// its description text but "error" yields string.Empty.
        /// </summary>
        public static string GetEnumDesction<T>(string enumName)
        {
            foreach (var item in Enum.GetValues(typeof(T)))
            {
                if (item.ToString() == enumName)
                {
                    EnumModel model = new EnumModel();
                    object[] objAttrs = item.GetType().GetField(item.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true);
                    if (objAttrs != null && objAttrs.Length > 0)
                    {
                        System.ComponentModel.DescriptionAttribute desc = objAttrs[0] as System.ComponentModel.DescriptionAttribute;
                        return desc.Description;
                    }
                }
            }
            return string.Empty;
        }
    }
}

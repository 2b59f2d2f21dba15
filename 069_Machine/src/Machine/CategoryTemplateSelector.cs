/*
 * Picks a data template for each item in a WPF items control: an add-in item with a group name
 * gets the group template, one without gets the list template, and any other item falls back to
 * the default selector.
 */
using System.Windows;
using System.Windows.Controls;

namespace Machine
{
    public class CategoryTemplateSelector : DataTemplateSelector
    {
        DataTemplate listTemplate;
        public DataTemplate ListTemplate
        {
            get { return listTemplate; }
            set { listTemplate = value; }
        }
      
        DataTemplate groupTemplate;
        public DataTemplate GroupTemplate
        {
            get { return groupTemplate; }
            set { groupTemplate = value; }
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is BasicAddin  )
            {
                string groupname = (item as BasicAddin).GroupName;
                // Null and empty group names both count as ungrouped, so both use ListTemplate.
                if (groupname != null && groupname != "")
                {
                    return groupTemplate;
                }
                else
                {
                    return listTemplate;
                }
            }
            return base.SelectTemplate(item, container);
        }
    }
}

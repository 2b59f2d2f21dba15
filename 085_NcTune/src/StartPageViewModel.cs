using GalaSoft.MvvmLight;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NcTune
{
    /// <summary>
    /// StartPageViewModel
    /// </summary>
    public class StartPageViewModel: ViewModelBase
    {
        /// <summary>
        /// a collection of injection objects passed in topological sorting
        /// </summary>
        private List<IEnumerable<InjectionEntity>> entitiesInput;

        /// <summary>
        /// sorted injection object container
        /// </summary>
        private List<InjectionEntity> injectionList;

        // The first level of the tree structure
        private List<InjectionEntity> parentNodes;

        // the ID of the node that records the path to the node
        private string parentId = string.Empty;

        /// <summary>
        /// Pads are parsed before the main menu, so pads come first when no ordering hints apply.
        /// </summary>
        public StartPageViewModel()
        {
            this.parentNodes = new List<InjectionEntity>();
            this.injectionList = new List<InjectionEntity>();
            this.entitiesInput = new List<IEnumerable<InjectionEntity>>();

            // 1. parse the added menu item and panel entry in the list node
            ParseCodons(SD.AddInTree.GetTreeNode("/SharpDevelop/Workbench/Pads", true));
            ParseCodons(SD.AddInTree.GetTreeNode("/SharpDevelop/Workbench/MainMenu", true));

            // 2. topological sorting according to insertbefore and insertafter
            this.injectionList = TopologicalSort.Sort(entitiesInput);

            // 3. add event that update string after language changed
            SD.ResourceService.LanguageChanged += ResourceService_LanguageChanged;
        }

        /// <summary>
        /// Labels are refreshed in place; the list and its order stay the same.
        /// </summary>
        private void ResourceService_LanguageChanged(object sender, EventArgs e)
        {
            foreach (InjectionEntity item in this.injectionList)
            {
                item.UpdateText();
            }
        }

        /// <summary>        
        /// parse the added menu item and panel entry in the list node
        /// </summary>
        /// <param name="addinTreeNode"> root directory
        ///  "SharpDevelop/Workbench/MainMenu" 
        ///  "/SharpDevelop/Workbench/Pads"
        /// </param>
        private void ParseCodons(AddInTreeNode addinTreeNode)
        {
            // define the container for each layer
            List<InjectionEntity> item_list = new List<InjectionEntity>();
            foreach (Codon codon in addinTreeNode.Codons)
            {
                bool showOnStart;
                // Codons without an "isShow" property, or whose value is not a valid boolean, are
                // never listed.
                if (codon.Properties.Contains("isShow")&& bool.TryParse(codon.Properties["isShow"], out showOnStart))
                {
                    if (!showOnStart) continue; // check if it needs to be displayed
                    // Top-level menus are containers, not commands, so they are not listed.
                    if (codon.Name == "MenuItem" && codon.Properties["type"] == "Menu") continue; // get rid of top-level menu(MenuItem)
                    // A shown submenu item replaces its container: the entry whose Id equals the
                    // current child key is removed from lists gathered earlier.
                    if (codon.Name == "SubMenuItem")
                    {
                        // get rid of the next-level container that has been in the parent container
                        foreach (IEnumerable<InjectionEntity> sublist in entitiesInput)
                        {
                            var injection_sub_list = sublist as List<InjectionEntity>;
                            var node_found = injection_sub_list.Find(target => target.Codon.Id == this.parentId);
                            if (node_found != null) injection_sub_list.Remove(node_found);
                        }
                    }

                    // Nothing adds an enabled entry and Disable adds a disabled one; any other
                    // action leaves the codon out.
                    ConditionFailedAction action = Condition.GetFailedAction(codon.Conditions, SD.Workbench);
                    if (action == ConditionFailedAction.Nothing) item_list.Add(new InjectionEntity(codon,true));
                    if (action == ConditionFailedAction.Disable) item_list.Add(new InjectionEntity(codon, false));
                }
            }

            // Only non-empty layers are added, so each list passed to the sort holds at least one
            // entry.
            if (item_list.Count != 0)  this.entitiesInput.Add(item_list);                
             
            // Recursive iteration of child nodes
            foreach (KeyValuePair<string, AddInTreeNode> item in addinTreeNode.ChildNodes)
            {
                // parentId holds the key of the node being descended into, so submenu items can
                // find their container.
                this.parentId = item.Key;
                ParseCodons(item.Value);
                this.parentId = string.Empty;
            }
        }

        public object ItemsSource
        {
            get { return this.injectionList; }
        }
    }
}

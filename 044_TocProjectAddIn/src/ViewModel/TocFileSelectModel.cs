/*
 * Wraps one file template as a checkable wizard item. It exposes the template's localized name and
 * description, and takes the file extension from the template's suggested file name. That
 * extension is then mapped to a category label and an icon. Changing IsChecked tells the owning
 * wizard view model to validate again.
 */
using ICSharpCode.Core;
using ICSharpCode.Core.Presentation;
using ICSharpCode.SharpDevelop.Templates;
using System;
using System.Text;
using System.Windows.Media;
using NcConfig.ConfigHelper.Toc;
using GalaSoft.MvvmLight;
using System.IO;

namespace Toc.Project.AddIn.ViewModel
{
    public class TocFileSelectModel 
    {
        private bool isChecked = false;

        public bool IsChecked
        {
            get { return isChecked; }
            set 
            {
                isChecked = value;
                // Owner is dynamic and bound at run time. Any failure, such as an unset Owner, is
                // swallowed, and the check state still changes.
                try
                {
                    this.Owner.TocFileSelectedChanged();
                }
                catch
                { }
            }
        }

        public string TempleteName
        {
            get 
            {
                return ResourceService.GetString(this.Template.DisplayName); 
            }
        }

        public string Description
        {
            get 
            {
                return ResourceService.GetString(this.Template.Description); 
            }
        }

        public string ExtName
        {
            get 
            {
                // Includes the leading dot; for example, Main.plc gives .plc.
                return Path.GetExtension(SuggestFileName);
            }
        }

        public string SuggestFileName
        {
            get
            {
                return Template.SuggestFileName(null);
            }
        }

        public string Category 
        {
            get
            {
                string category = ResourceService.GetString("NcConfig.Toc.TempleteType.File");
                // Matches the extension lower-cased and without its dot. Both .ncprog and .target
                // count as Lua, and any unlisted type keeps the generic file label.
                switch (ExtName.ToLower().Trim('.'))
                {
                    case "mod":
                        category = "Xml";
                        break;

                    case "ncprog":
                        category = "Lua";
                        break;

                    case "target":
                        category = "Lua";
                        break;

                    case "plc":
                        category = ResourceService.GetString("NcConfig.Toc.TempleteType.PLC");
                        break;
                }

                return category;
            }
        }

        public ImageSource Image
        {
            get
            {
                // Unlisted types keep this 16x16 icon, while the known types get 32x32 icons. The
                // .mod and .plc types share the XML icon.
                string iconName = "ConfigTree.16x16.OtherFile";
                switch (ExtName.ToLower().Trim('.'))
                {
                    case "mod":
                        iconName = "ConfigTree.32x32.Xmlfile";
                        break;

                    case "ncprog":
                        iconName = "ConfigTree.32x32.Zua";
                        break;

                    case "target":
                        iconName = "ConfigTree.32x32.Zua";
                        break;

                    case "plc":
                        iconName = "ConfigTree.32x32.Xmlfile";
                        break;
                }

                return GetImageData(iconName);
            }
        }

        private ImageSource GetImageData(string imageSource)
        {
            return PresentationResourceService.GetBitmapSource(imageSource);
        }

        public ICSharpCode.SharpDevelop.Templates.FileTemplate Template { get; set; }

        /// <summary>
        /// Because this is dynamic, the TocFileSelectedChanged call in IsChecked is bound at run
        /// time.
        /// </summary>
        public dynamic Owner { get; set; }
    }
}

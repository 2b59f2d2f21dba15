using ICSharpCode.Core;
using System;

namespace Diagnosis
{
	/// <summary>
	/// Doozer that creates scan items from their codons.
	/// </summary>
	public class IScanItemDoozer : IDoozer
	{
		/// <summary>
		/// Doozer handles all conditions.
		/// </summary>
		public bool HandleConditions {
			get {
				return true;
			}
		}

		/// <summary>
		/// Builds the scan item package from the codon.
		/// </summary>
		public object BuildItem(BuildItemArgs args)
		{
		    // The codon's "class" property is resolved through the add-in's own assemblies. The
		    // type needs a public parameterless constructor, and the cast fails if it does not
		    // implement IScanItem.
		    Type returnType = args.Codon.AddIn.FindType(args.Codon.Properties["class"].ToString());
		    if (returnType != null)
		    {
		        return new ScanItemPackage(args.Codon, (IScanItem)Activator.CreateInstance(returnType));
		    }
			// Returns null when the class name does not resolve.
			return null;
		}
	}

    public class ScanItemPackage
    {
        Codon codon;
        IScanItem item;

        public ScanItemPackage(Codon co, IScanItem i)
        {
            this.item = i;
            this.codon = co;
        }

        public IScanItem Item
        {
            get { return item; }
        }

        public string Name
        {
            // Read from the codon on each call.
            get
            {
                return codon.Properties["name"].ToString();
            }
        }
        public string Id
        {
            get { return codon.Properties["id"].ToString(); }
        }
        
    }
}

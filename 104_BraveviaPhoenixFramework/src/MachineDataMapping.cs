/*
 * Update returns false when no data table or property is bound; otherwise it replaces the
 * machine's IdentityBadge decoded value with its TransStr form under the key "ValueConstans" and
 * returns true.
 */
using System.Windows.Forms;
using Bravevia.Phoenix.Messages;

namespace Bravevia.Phoenix.Framework
{
    class MachineDataMapping : AbstractDataMapping
    {
        internal override bool Update(string path)
        {
            if (DataTable == null)
                return false;
            if (Property == null)
                return false;
            ((MachineData)Source).IdentityBadge.DecodedValue = PhoenixFramework.Instance.TransStr(Accessor, "ValueConstans", ((MachineData)Source).IdentityBadge.DecodedValue.ToString());
            return true;
        }
    }
}

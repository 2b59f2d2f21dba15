/*
 * Adds nothing to AbstractDataMapping, so it behaves exactly as its base.
 */
using System.Windows.Forms;
using Bravevia.Phoenix.Messages;

namespace Bravevia.Phoenix.Framework
{
    class ParameterDataMapping : AbstractDataMapping
    {
    }
}

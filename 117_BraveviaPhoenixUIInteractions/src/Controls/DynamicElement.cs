/*
 * Maps dynamic member reads on an XPage to named elements of its loaded content, so that reading
 * `Elements.Foo` returns the element named Foo and an unknown name fails the binding.
 */
namespace Bravevia.Phoenix.UI.Interactions.Controls
{
  using System.Dynamic;
  using System.Windows;
  using System.Windows.Controls;

  using Bravevia.Phoenix.LogService;

  public class DynamicElement : DynamicObject
  {
    XPage ucPage;
    public DynamicElement(XPage uc)
    {
      ucPage = uc;
    }

    public override bool TryGetMember(GetMemberBinder binder, out object result)
    {
      result = ucPage.FindName(binder.Name);

      if (result != null)
      {
        return true;
      }

      return false;
    }
  }
}

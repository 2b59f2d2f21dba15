namespace Bravevia.Phoenix.Extensions.PhoenixItem
{
    /// <summary>
    /// Marks an element that a module declares for its own typed item (PhoenixModItem&lt;T&gt;).
    /// </summary>
    public interface IPhoenixModItem
    {
    }
}

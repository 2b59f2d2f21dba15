namespace Bravevia.Phoenix.Messages
{
    /// <summary>
    /// The metadata of a property as it travels in GetMetaDataRepMessage (see PhoenixProperty).
    /// </summary>
    public interface IPhoenixMetaData
    {
        int? ID { get; }

        PhoenixPropertyMode Mode { get; }

        string Name { get; }

        string Description { get; }

        string Unit { get; }

        string Check { get; }

        string Tag { get; }

        int Precision { get; }
    }
}

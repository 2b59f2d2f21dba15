namespace Package
{
    /// <summary>
    /// State of one packing step.
    /// </summary>
    public enum PackStatus
    {
        Waiting,
        Ongoing,
        Completed,
        Failed
    }
}

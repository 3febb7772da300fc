namespace SoldeTro
{
    /// <summary>
    /// The modifier keys held during a mouse event or set for a quick key. Values cross the COM
    /// boundary as plain 32-bit integers.
    /// </summary>
    public enum TSModKey
    {
    }
}

namespace SoldeTro
{
    /// <summary>
    /// The cursor a tool shows. Marshalled as I4.
    /// </summary>
    public enum TSCursorType
    {
    }
}

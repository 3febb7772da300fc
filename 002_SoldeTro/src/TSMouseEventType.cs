namespace SoldeTro
{
    /// <summary>
    /// The kind of mouse event passed to sendMouseEvent.
    /// </summary>
    public enum TSMouseEventType
    {
    }
}

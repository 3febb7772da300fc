namespace SoldeTro
{
    /// <summary>
    /// The mouse buttons held during mouseMoveOnObject.
    /// </summary>
    public enum TSMouseButton
    {
    }
}

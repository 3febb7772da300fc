namespace SoldeTro
{
    /// <summary>
    /// How a label view fits its size to its name.
    /// </summary>
    public enum TSNameFitMode
    {
    }
}

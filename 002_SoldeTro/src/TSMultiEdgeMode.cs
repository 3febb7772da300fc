namespace SoldeTro
{
    /// <summary>
    /// How reorganizeMultiEdges arranges several edges between the same two nodes.
    /// </summary>
    public enum TSMultiEdgeMode
    {
    }
}

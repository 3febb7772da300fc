namespace SoldeTro
{
    /// <summary>
    /// Strengths given, as int, for the priority of a layout constraint (for example
    /// addLeftToRightOrderConstraint of TSHGraphTailor).
    /// </summary>
    public enum TSConstraintStrength
    {
        EXCELLENT
    }
}

namespace Golf.Helpers.UnitsOfMeasure.Units
{
    /// <summary>
    /// The unit a length is given in.
    /// </summary>
    public enum LengthUnit
    {
    }
}

/// <summary>
/// Data of a hit: index, distance and name.
/// </summary>
internal struct casthit
{
    /// <summary>
    /// A struct, so every assignment copies it and changing a copy leaves the original unchanged.
    /// </summary>
    public int index;
    public float distance;
    public string name;
}

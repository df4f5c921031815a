// Specify the way of the two guns the play
public enum GunStyles  
{
    /// <summary>
    /// First member, so it has value 0 and is the default.
    /// </summary>
    nonautomatic,
    automatic
}

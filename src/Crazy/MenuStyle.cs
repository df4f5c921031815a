// Enum for managing menu styles
public enum MenuStyle  
{
    /// <summary>
    /// First member, so it has value 0 and is the default.
    /// </summary>
    horizontal,
    vertical
}

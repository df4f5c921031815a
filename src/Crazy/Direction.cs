/// <summary>
/// Five values: Start, then four relative directions; Start is 0 and Back is 4.
/// </summary>
public enum Direction  
{
    Start, Right, Front, Left, Back
}

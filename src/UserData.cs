/// <summary>
/// What the player has: money and the level reached.
/// </summary>
public class UserData
{
    public int money;
    public int nowlevel;
}

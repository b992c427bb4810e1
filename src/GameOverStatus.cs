/// <summary>
/// The round's result, shared between scenes; -1 is undecided.
/// </summary>
public static class GameOverStatus
{
    public static int Result;
}

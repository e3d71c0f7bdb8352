/// <summary>
/// The round's mode, set by Core.SetState: normal play, or one of the two special modes.
/// </summary>
public enum GameState
{
    NormalMode,
    SpicyMode,
    UnicornMode
}

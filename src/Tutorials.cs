/// <summary>
/// The tutorials; the value indexes TutorialHandler.TutorialEntries.
/// </summary>
public enum Tutorials
{
    Init_One
}

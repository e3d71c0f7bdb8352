/// <summary>
/// The kind of next button a tutorial shows.
/// </summary>
public enum TutorialButtons
{
}

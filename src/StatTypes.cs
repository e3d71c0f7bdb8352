/// <summary>
/// The stats a skin can be unlocked by; each value is that stat's index in
/// LocalizationManager.statNames.
/// </summary>
public enum StatTypes
{
    astsmash = 3,
    crave = 6,
    zapped = 8,
    hearts = 9
}

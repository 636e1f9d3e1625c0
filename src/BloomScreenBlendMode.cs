/// <summary>
/// Two blend choices with fixed values: Screen is 0 and Add is 1.
/// </summary>
public enum BloomScreenBlendMode { Screen = 0, Add = 1, }

/// <summary>
/// Six mode values, pinned to the integers 0 through 5.
/// </summary>
public enum AAMode { FXAA2 = 0, FXAA1PresetA = 1, FXAA1PresetB = 2, NFAA = 3, SSAA = 4, DLAA = 5, }

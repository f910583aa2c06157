/// <summary>
/// Two kinds of sound: sound effects and music.
/// </summary>
public enum SoundType { SFX, Music }

/// <summary>
/// Enumerations shared by the program; two of them assign explicit integer values, one starting at
/// 1, so their numbers matter when stored or cast, while the rest number from zero.
/// </summary>
public enum GameMode { Endless, Passable }
public enum CoinsStoreEntry { PassableLevelsStore, HardcoreLevelsStore, ArcadeLevelsStore, CharactersStore, Gamble, None }
public enum GameModeScenario { Passable, Both, UnlockingEndless}
public enum IronSourceBannerPosition { TOP = 1, BOTTOM = 2 }
public enum CoinPack { Smallest = 0, Small = 1, Middle = 2, Big = 3, Large = 4}
public enum HorizontalAlignment { Center, Right, Left }
public enum FaceMapping { Top, Front, Side, None}
public enum DeviceAspectRatio
{
ratio_18x9,
ratio_16x9,
ratio_71x40,
ratio_17x10,
ratio_5x3,
ratio_16x10,
ratio_3x2,
ratio_4x3,
ratio_5x4

}

/// <summary>
/// Delegate types shared by the program. All of them take no arguments and return nothing, except
/// OnPageSelected, which passes a page number. ScenarioDelegate sits in the PlatformEngine
/// namespace.
/// </summary>
public delegate void Callback();
public delegate void CupProgressbarDelegate();
public delegate void CharacterDelegate();
public delegate void CharacterStoreItemInterfaceDelegate();
public delegate void AbilitiesDelegate();
public delegate void IntroCallback();
public delegate void GameplayMenuDelegate();
public delegate void ICanvasTravelingObjectDelegate();
public delegate void NoAdsOfferDelegate();
public delegate void LevelsSelectingMenuDelegate();
public delegate void ItemButtonDelegate();
public delegate void OnPageSelected(int page);

namespace PlatformEngine
{
    public delegate void ScenarioDelegate();
}

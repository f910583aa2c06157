public delegate void Callback();
public delegate void CupProgressbarDelegate();
public delegate void CharacterDelegate();
public delegate void CharacterStoreItemInterfaceDelegate();
public delegate void AbilitiesDelegate();
public delegate void IntroCallback();
public delegate void GameplayMenuDelegate();
public delegate void ICanvasTravelingObjectDelegate();

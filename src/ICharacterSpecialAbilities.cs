/// <summary>
/// Six parameterless hooks for round start, jump, landing, death, finish and coin collection.
/// </summary>
public interface ICharacterSpecialAbilities
{
    void OnRoundStart();
    void OnJump();
    void OnLand();
    void OnDeath();
    void OnFinish();
    void OnCoinCollect();
}

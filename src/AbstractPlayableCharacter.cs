/*
 * An abstract base for the playable character, exposing CharacterDelegate event fields and the
 * abstract actions subclasses must implement. Its protected Awake stores the latest woken
 * character in the static instance.
 */
using UnityEngine;

public abstract class AbstractPlayableCharacter : MonoBehaviour
{
    public static AbstractPlayableCharacter instance;

    protected bool _isCharacterActive;
    /// <summary>
    /// Defaults to 1. The setter accepts any value without checks.
    /// </summary>
    protected float _timeScale = 1;

    public CharacterDelegate onJump;
    public CharacterDelegate onDeath;
    public CharacterDelegate onSlowdown;
    public CharacterDelegate onDramaticDeath;
    public CharacterDelegate onWeakDeathImpact;
    public CharacterDelegate onHardDeathImpact;
    public CharacterDelegate onCoinCollectedWhenGettingAltitude;
    public CharacterDelegate onTrampolineJump;
    public CharacterDelegate onCharacterCollides;
    public CharacterDelegate onCharacterTriggers;
    public CharacterDelegate onCharacterKilledBySaw;

    public Vector3 Position
    {
        get { return transform.position; }
    }

    public bool IsCharacterActive
    {
        get { return _isCharacterActive; }
        set { _isCharacterActive = value; }
    }

    public float TimeScale
    {
        get { return _timeScale; }
        set { _timeScale = value; }
    }

    protected void Awake()
    {
        // There is no duplicate check: each character that wakes replaces the previous instance.
        instance = this;
    }

    public abstract AbstractAbilities GetAbilities();
    public abstract AbstractAvatar GetAvatar();
    public abstract void ParkourFullTwist();
    public abstract int GetCollisionCount();
    public abstract void MakeActionFace();
    public abstract void Jump();
    public abstract void SlowdownRotation();
    public abstract void MakeImmortal();
    public abstract void Explode(Vector3 _bombPosition);
}

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using CylaLin.Containers;
using CylaLin.GameEvents;

namespace CylaLin
{
    /// <summary>
    /// Per-round hub that receives the playable character's callbacks and forwards them to
    /// Procedures, choosing the branch by gamemode.
    /// </summary>
    public class Handles : MonoBehaviour
    {
        public static Handles instance;

        /// <summary>
        /// GameplayInstantiator sets this right after Instantiate; that runs Awake at once but
        /// Start later, so InitializeGameModeSpecifics sees the assigned mode.
        /// </summary>
        public GameMode gamemode;
        public BoolParameter isCoinSlomoEnabled;
        public BoolParameter isDeathSlomoEnabled;
        
        private bool isFinished;
        public bool IsFinished { get {
                return this.isFinished;
            } }
        
        private void Awake()
        {
            isFinished = false;

            // Each new Handles overwrites the static reference, so the one that woke most recently
            // is the one others reach.
            instance = this;
        }

        private void Start()
        {
            // Round start runs before the gamemode-specific level start, and character delegates
            // are bound last, so character events raised before Start do not reach this object.
            OnRoundStart();
            InitializeGameModeSpecifics();
            HandleAbstractCharacterDelegates();
        }

        private void OnRoundStart()
        {
            Procedures.instance.RoundStart();
        }

        private void InitializeGameModeSpecifics()
        {
            // A gamemode other than Endless or Passable gets no level start.
            if (gamemode == GameMode.Endless)
            {
                Procedures.instance.Level_Start_Endless();
            }
            else if (gamemode == GameMode.Passable)
            {
                Procedures.instance.Level_Start_Passable();
            }
        }

        private void HandleAbstractCharacterDelegates()
        {
            // Plain assignment replaces any delegate already bound, so only this Handles receives
            // these character callbacks.
            AbstractPlayableCharacter.instance.onJump = OnPlayerJump;
            AbstractPlayableCharacter.instance.onDeath = OnPlayerLose;
            AbstractPlayableCharacter.instance.onSlowdown = OnPlayerSlowdown;
            AbstractPlayableCharacter.instance.onDramaticDeath = OnPlayerDeathDramatic;
            AbstractPlayableCharacter.instance.onWeakDeathImpact = OnPlayerImpactWeak;
            AbstractPlayableCharacter.instance.onHardDeathImpact = OnPlayerImpactHard;
            AbstractPlayableCharacter.instance.onCoinCollectedWhenGettingAltitude = OnCoinCollectedWhenGettingAltitude;
            AbstractPlayableCharacter.instance.onTrampolineJump = OnPlayerTrampolineJump;
            AbstractPlayableCharacter.instance.onCharacterCollides = OnCharacterCollides;
            AbstractPlayableCharacter.instance.onCharacterTriggers = OnCharacterTriggers;
            AbstractPlayableCharacter.instance.onCharacterKilledBySaw = OnPlayerKilledBySaw;
        }

        public void OnBulletTimeStart()
        {
        }

        public void OnBulletTimeEnd()
        {
        }

        public void OnCharacterCreatesEgg()
        {
            Debug.LogError("@@@@@@   unity:  CylaLin:Handles:OnCharacterCreatesEgg=>");
            if (EggsStorage.instance != null)
            {
                EggsStorage.instance.AddEggs(1);
                if (EggsUILabel.instance != null)
                {
                    EggsUILabel.instance.UpdateLabel();
                }
            }
        }

        public void OnPlayerFinished()
        {
            Debug.LogError("@@@@@@   unity:  CylaLin:Handles:OnPlayerFinished=>" + GameplayData.instance.isHeroAlive);
            // A finish counts only while the hero is alive; otherwise isFinished stays false and
            // Procedures is not told.
            if (GameplayData.instance.isHeroAlive)
            {
                isFinished = true;
                Procedures.instance.OnPlayerFinished();
            }
        }
        
        public void OnPlayerJump()
        {
            GameplayData.instance.DecreaseAmountOfTaps();
            if (AudioController.instance)
                AudioController.instance.PlayJump();

            // In Endless every jump, trampoline jumps included, adds one point.
            if (gamemode == GameMode.Endless)
            {
                Procedures.instance.AddScore(1);
                Procedures.instance.RedrawScore();
            }
        }

        private void OnPlayerDeathDramatic()
        {
            Debug.LogError("@@@@@@   unity:  CylaLin:Handles:OnPlayerDeathDramatic=>" + isDeathSlomoEnabled.value);
            if (isDeathSlomoEnabled.value)
            {
                Procedures.instance.CreateDramaticDeathInputListener();
                // Any current warp is cleared before a new 0.3 warp starts.
                Procedures.instance.UnwarpWarpedTime();
                Procedures.instance.WarpTime(0.3f);
            }
        }
        private void OnPlayerLose()
        {
            Debug.LogError("@@@@@@   unity:  CylaLin:Handles:OnPlayerLose=>");
            Procedures.instance.PlayerLoseCommon();
            OnPlayerLoseDependGamemode();
        }

        private void OnPlayerLoseDependGamemode()
        {
            Debug.LogError("@@@@@@   unity:  CylaLin:Handles:OnPlayerLoseDependGamemode=>" + gamemode);

            if (gamemode == GameMode.Endless)
            {
                Procedures.instance.Player_Lose_Endless();
            }
            else if (gamemode == GameMode.Passable)
            {
                Procedures.instance.Player_Lose_Passable();
            }
        }

        public void OnPlayerFallIntoPit()
        {
            Procedures.instance.OnPlayerFallIntoPit();
            // A pit fall skips PlayerLoseCommon and goes straight to the gamemode-specific lose
            // step.
            OnPlayerLoseDependGamemode();
        }

        private void OnPlayerTrampolineJump()
        {
            // A trampoline jump counts as a normal jump: taps decrease and Endless score rises.
            OnPlayerJump();
        }

        private void OnPlayerKilledBySaw()
        {
            AudioController.instance.PlaySawDeath();
        }

        private void OnPlayerSlowdown()
        {
            AudioController.instance.PlayTwist();
        }

        private void OnPlayerImpactWeak()
        {
            Debug.LogError("@@@@@@   unity:  CylaLin:Handles:OnPlayerImpactWeak=>");
        }

        private void OnPlayerImpactHard()
        {
            Debug.LogError("@@@@@@   unity:  CylaLin:Handles:OnPlayerImpactHard=>");
        }

        public void OnCoinCollected()
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayCoinCollecting();
            }

            if (CoinsStorage.instance != null)
            {
                CoinsStorage.instance.AddCoins(1);
            }

            if (CoinsUIGameplay.instance != null)
            {
                CoinsUIGameplay.instance.UpdateUI(true);
            }
            
            // The per-level coin counter is decreased only in Passable mode.
            if (gamemode == GameMode.Passable)
            {
                if (PassableParametersObject.instance != null)
                {
                    PassableParametersObject.instance.DecreaseCoins();
                }
            }
        }

        private void AddScoreByCoin()
        {
            Debug.LogError("@@@@@@   unity:  CylaLin:Handles:AddScoreByCoin=>" + gamemode);
            if(gamemode == GameMode.Endless)
            {
                Procedures.instance.AddScore(1);
                Procedures.instance.RedrawScore();
                GameplayData.instance.DecreaseAmountOfTaps();
            }
        }

        private void OnCoinCollectedWhenGettingAltitude()
        {
            // Slow motion needs the parameter enabled and no TimeWarpDisabledZone in the scene.
            if (isCoinSlomoEnabled.value && TimeWarpDisabledZone.instance == null)
            {
                Procedures.instance.WarpTime(0.3f);
            }
        }

        private void OnCharacterCollides()
        {
            // After the finish, collisions and triggers stop cancelling the time warp.
            if(!isFinished)
                Procedures.instance.UnwarpWarpedTime();
        }
        
        private void OnCharacterTriggers()
        {
            if(!isFinished)
                Procedures.instance.UnwarpWarpedTime();
        }
    }
}

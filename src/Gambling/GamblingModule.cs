/*
 * Runs one gamble roll against the shared character list. Process checks that the list exists and
 * that some character is still unowned. ProcessPrize then draws Duplicate or NewChicken from a
 * saved probability step and awards either a random owned character or a weighted unowned one,
 * reporting both through delegateGamblingResult. A new character is marked owned and saved,
 * recorded in a GambleMessage, and the saved step advances so later wins get rarer. Without a
 * character list, Process reports the inspector test pair instead.
 */
using System.Collections.Generic;
using UnityEngine;
using Characters;
using UnityEngine.Events;
using CylaLin;

namespace Gambling
{
	public class GamblingModule : MonoBehaviour
	{
		public CommonResultType testCommonResult;
		public UniqueCharacter testConcreteResult;

		public GamblingResult delegateGamblingResult;

		/// <summary>
		/// Set by the first instance to wake; later instances leave it untouched.
		/// </summary>
		public static GamblingModule instance;

		void Awake()
		{
			Debug.Log("Gambling");
			Singleton();
		}

		void Singleton()
		{
			if (instance == null)
			{
				instance = this;
			}
		}

		public void Process()
		{
			if (IsListOfCharactersExists())
			{
				if (IsThereChickensToWin())
				{
					ProcessPrize();
				}
				else
				{
					Debug.LogError("There are no characters to win");
				}

			}
			else
			{ // Testing only on scene, with default character
				TestingResult();
			}
		}

		/// <summary>
		/// Returns true as soon as any character is unowned; an empty list yields false.
		/// </summary>
		bool IsThereChickensToWin()
		{
			foreach (CharacterItem character in CharactersList.instance.listOfCharacters)
			{
				if (!character.isOwned)
				{
					return true;
				}
			}

			return false;
		}

		bool IsListOfCharactersExists()
		{
			if (CharactersList.instance != null)
			{
				return true;
			}
			return false;
		}

		void ProcessPrize()
		{
            switch(GetBasicResult())
            {
                case CommonResultType.Duplicate:
            		RewardDuplicate();
            		break;

                case CommonResultType.NewChicken:
                    RewardNewChicken();
                    // Only a new character advances the saved probability step; duplicates leave
                    // it unchanged.
                    EvaluateProbability();
                    break;
            }
		}

        void EvaluateProbability()
        {
            GamblingSerializableProbability.Evaluate();
        }

        /// <summary>
        /// Draws without replacement from a saved bag of five Duplicates and one NewChicken. With
        /// no saved bag, it creates and saves a fresh one and returns NewChicken without marking
        /// any entry.
        /// </summary>
        BasicResult GetRandomBasicResult()
        {
        	bool isFirstTime = false;

        	GambleBasicSequence sequence = GambleBasicSequence.Load();
        	if(sequence == null)
        	{
        		sequence = GambleBasicSequence.Create();

        		isFirstTime = true;

    			print("first game!");
        		GambleBasicSequence.Save(sequence);
        		return new BasicResult(CommonResultType.NewChicken);
        	}

    		// Refills the bag when every entry is checked, which guarantees an unchecked entry so
    		// the probe loop below ends.
    		sequence.Initialize();

        	int randomIndex = Random.Range(0, sequence.basicResults.Count);
    		// Linear probe from a random start, wrapping to 0, to the next unchecked entry. With
    		// entries 2 and 3 checked and a start of 2, it lands on 4.
    		while(sequence.basicResults[randomIndex].isChecked)
    		{
    			randomIndex++;
    			if(randomIndex >= sequence.basicResults.Count)
    			{
    				randomIndex = 0;
    			}
    		}

    		sequence.basicResults[randomIndex].isChecked = true;

    		GambleBasicSequence.Save(sequence);

			return sequence.basicResults[randomIndex];
        }

        /// <summary>
        /// A _testProbability of 0 means read the saved step. Any other value is used directly as
        /// the index into probabilities, so it must lie from 1 to 6.
        /// </summary>
        public CommonResultType GetBasicResult(int _testProbability = 0)
        {
            int currentProbability;

            if(_testProbability == 0)
            {
                currentProbability = GamblingSerializableProbability.GetProbability();
            }
            else
            {
                currentProbability = _testProbability;
            }
            
            CommonResultType result =
            GetRandomBasicResultWithProbability(GamblingProbabilitySequence.probabilities[currentProbability]);

            return result;
        }

        /// <summary>
        /// Builds 100 slots, the first 100 - _probability of them Duplicate and the rest
        /// NewChicken, then picks one, so NewChicken comes up _probability percent of the time. For
        /// 80, slots 20 to 99 win: 80 in 100.
        /// </summary>
        CommonResultType GetRandomBasicResultWithProbability(int _probability)
        {
            List<CommonResultType> listOfProbabilities = new List<CommonResultType>();
            for(int i = 0; i < 100; i++)
            {
                if (i < 100 - _probability)
                {
                    listOfProbabilities.Add(CommonResultType.Duplicate);
                }
                else
                {
                    listOfProbabilities.Add(CommonResultType.NewChicken);
                }
            }

            int randomIndex = Random.Range(0, 100);
            return listOfProbabilities[randomIndex]; 
        }

        void RewardDuplicate()
        {
            // Expects at least one owned character; each owned one is equally likely.
            CharacterItem duplicate = GetDuplicate();

            print("you got " + duplicate.concreteResultType.ToString());

            delegateGamblingResult.Invoke(CommonResultType.Duplicate, duplicate.concreteResultType);
        }

		void RewardNewChicken()
		{
			CharacterItem character = GetNewCharacter();
			// Ownership is set and saved before the result is invoked, so listeners reading the
			// list already see the character as owned.
			PurchaseCharacter(character);

			print("YOU WIN " + character.concreteResultType.ToString());
	
			delegateGamblingResult.Invoke(CommonResultType.NewChicken, character.concreteResultType);

			CreateGambleMessage(character.concreteResultType);
		}

        /// <summary>
        /// Reuses an existing message by overwriting its character; otherwise creates a new one.
        /// </summary>
        void CreateGambleMessage(UniqueCharacter _character)
        {
            if (GambleMessage.instance != null)
            {
                GambleMessage.instance.lastWinnedCharacter = _character;
            }
            else
            {
                GambleMessage.Create(_character);
            }
        }

		CharacterItem GetNewCharacter()
		{
			List<CharacterItem> listOfLoots = new List<CharacterItem>();

			// Add not owned items to loot
			foreach (CharacterItem character in CharactersList.instance.listOfCharacters)
			{
				if (!character.isOwned)
				{
					// Each unowned character is added once per weight point (15 regular, 4 rare, 1
					// epic). With one unowned regular and one unowned epic, the list has 16
					// entries and the epic is drawn 1 time in 16. Weight-0 characters never
					// appear.
					for (int i = 0; i < character.probability; i++)
					{
						listOfLoots.Add(character);
					}
				}
			}

			// Take item from loot list
			int itemIndex = Random.Range(0, listOfLoots.Count);
			return listOfLoots[itemIndex];
		}

		CharacterItem GetDuplicate()
		{
			List<CharacterItem> listOfDuplicates = new List<CharacterItem>();

			// Create list of owned characters
			foreach (CharacterItem character in CharactersList.instance.listOfCharacters)
			{
				if (character.isOwned)
				{
					listOfDuplicates.Add(character);
				}
			}

			// Choose from owned list
			int itemIndex = Random.Range(0, listOfDuplicates.Count);
			return listOfDuplicates[itemIndex];
		}

		void PurchaseCharacter(CharacterItem _character)
		{
			foreach (CharacterItem character in CharactersList.instance.listOfCharacters)
			{
				// Reference comparison, so only this exact CharacterItem object is marked owned
				// and saved.
				if (character == _character)
				{
					character.isOwned = true;
					character.SavePurchasing();
				}
			}
		}

		void TestingResult()
		{
			// Reached only when no character list exists; fires the inspector-set pair.
			delegateGamblingResult.Invoke(testCommonResult, testConcreteResult);
		}

	}

    /// <summary>
    /// One entry in the draw bag; isChecked marks it as already drawn in the current cycle.
    /// </summary>
    [System.Serializable]
    public class BasicResult
    {
        public CommonResultType resultType;
        public bool isChecked;

        public BasicResult(CommonResultType _resultType)
        {
            resultType = _resultType;
            isChecked = false;
        }
    }


    [System.Serializable]
    public class GambleBasicSequence
    {
    	/// <summary>
    	/// Joined to the persistent data path with a slash in Save and Load.
    	/// </summary>
    	public static string filename = "gm";

        public List<BasicResult> basicResults;


        /// <summary>
        /// A full cycle is six unchecked entries: five Duplicate and one NewChicken.
        /// </summary>
        public static GambleBasicSequence Create()
        {
            GambleBasicSequence _basicSequence = new GambleBasicSequence();
            _basicSequence.basicResults = new List<BasicResult>();

            _basicSequence.basicResults.Add(new BasicResult(CommonResultType.Duplicate));
            _basicSequence.basicResults.Add(new BasicResult(CommonResultType.Duplicate));
            _basicSequence.basicResults.Add(new BasicResult(CommonResultType.Duplicate));
            _basicSequence.basicResults.Add(new BasicResult(CommonResultType.Duplicate));
            _basicSequence.basicResults.Add(new BasicResult(CommonResultType.Duplicate));
            _basicSequence.basicResults.Add(new BasicResult(CommonResultType.NewChicken));

            return _basicSequence;
        }

        public static void Save(GambleBasicSequence _sequenceToSave)
        {
        	Serializer.Serialize<GambleBasicSequence>
        		(_sequenceToSave, Application.persistentDataPath + '/' + filename);
        }

        public static GambleBasicSequence Load()
        {
            return Serializer.Deserialize<GambleBasicSequence> 
                (Application.persistentDataPath + '/' + filename);
        }

        /// <summary>
        /// Leaves the list unchanged while any entry is unchecked; only a fully drawn list is
        /// replaced with a fresh Create list.
        /// </summary>
        public void Initialize()
        {
            foreach(BasicResult result in basicResults)
            {
            	if(!result.isChecked)
            	{
            		return;
            	}
            }

			 basicResults = Create().basicResults;
        }


    }

	public class CharacterItem
	{
		public UniqueCharacter concreteResultType;
		public bool isOwned;
		/// <summary>
		/// Draw weight for GetNewCharacter, derived from rarity; an unlisted rarity gets 0.
		/// </summary>
		public float probability;
		public string filename;

		public CharacterItem(UniqueCharacter _uniqCharacter, bool _isOwned, CharacterRarity _rarity, string _filename)
		{
			concreteResultType = _uniqCharacter;
			isOwned = _isOwned;
			probability = GetWeightFromRarityType(_rarity);
			filename = _filename;
		}

		int GetWeightFromRarityType(CharacterRarity _rarity)
		{
			switch (_rarity)
			{
				case CharacterRarity.Regular:
				return 15;
				case CharacterRarity.Rare:
				return  4;
				case CharacterRarity.Epic:
				return 1;
				default:
				return 0;
			}
		}

		public void SavePurchasing()
		{
			// Loads this character's record by its filename or starts a new one, then sets the
			// purchased flag and writes it back.
			CharacterSerializableData data = CharacterSerializableData.Load( filename );
			if (data == null)
			{
				data = new CharacterSerializableData();
			}

			data._isPurchased = true;

			CharacterSerializableData.Save(data, filename);
		}
	}

	public class ConcreteResult
	{
        public UniqueCharacter _uniqCharacter;
        public int probability;

        public ConcreteResult(UniqueCharacter character, int _probability)
        {
            _uniqCharacter = character;
            probability = _probability;
        }
	}
}

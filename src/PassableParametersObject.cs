/*
 * Tracks the coins left in a passable level. The count starts from amountOfCoins in Awake and
 * drops by one per DecreaseCoins call, never below zero.
 */
using UnityEngine;

public class PassableParametersObject : MonoBehaviour
{
    public int amountOfCoins;
    private int coinsLeft;
    public bool isFinished = false;

    public int CoinsLeft { get {
            return this.coinsLeft;
        } }

    public static PassableParametersObject instance;

    void Awake()
    {
        instance = this;
        // amountOfCoins is read only here, so changing it after Awake does not reset the count.
        this.coinsLeft = amountOfCoins;
    }

    public void DecreaseCoins()
    {
        coinsLeft--;
        // Example: with 0 coins left, a call takes the count to -1, and it is clamped back to 0.
        if (coinsLeft < 0)
            coinsLeft = 0;
    }
}

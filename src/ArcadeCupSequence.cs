/// <summary>
/// Returns the index of the highest cup threshold at or below the score. For example, a score of 30
/// gives 2 (threshold 25), and a negative score gives 0.
/// </summary>
public static class ArcadeCupSequence
{
    public static int[] cups = new int[6] { 0, 10, 25, 50, 100, 200 };

    public static int GetCupForHighscore(int _score)
    {
        int index = 0;

        for (int i = 0; i < cups.Length; i++)
        {
            if (cups[i] <= _score)
            {
                index = i;
            }
        }

        return index;
    }
}

/*
 * Keeps coins, the sound setting, the best score and the hint flag in static fields, and moves
 * them to and from stored preferences through PlayerPrefsX. Awake loads everything and hides the
 * hint hand once the GiveHint key exists. StoreAllData decides whether the current score is a new
 * best and saves it together with the coins and sound setting.
 */
using UnityEngine;
using AIS;

public class GameManager : MonoBehaviour {
	
	public GameObject hand;
    public static int bonusCoins = 0;
    public static int oldHighestScore = 0;
    public static int playingFirstTime;
    public static bool isNewHighestScore;

    private static int tmpPlayingFirstTime;

    private static int tmpCoins;
    private static int tmpSound;
    private static int tmpOldHighestScore;
    public static int coins = 0;
	
	void Awake()
	{
		LoadAllData();
		LoadHintVar();
		
		if(PlayerPrefs.HasKey("GiveHint") && hand.activeInHierarchy)
		{
			hand.SetActive(false);
		}
    }

    public static void LoadAllData()
	{   
		// Each read fills a private static temp field by ref, then copies it into the public
		// field.
		PlayerPrefsX.GetInt("TotalCoins", ref GameManager.tmpCoins);
        GameManager.coins = GameManager.tmpCoins;

        PlayerPrefsX.GetInt("Sound", ref GameManager.tmpSound);
        AllButtonController.sound = GameManager.tmpSound;

        PlayerPrefsX.GetInt("HighestScore", ref GameManager.tmpOldHighestScore);
        GameManager.oldHighestScore = GameManager.tmpOldHighestScore;
	}

	public static void StoreAllData()
	{
        PlayerPrefsX.SetInt("TotalCoins", GameManager.coins);
        PlayerPrefsX.SetInt("Sound", AllButtonController.sound);
       

        // The stored best never drops: a lower score writes the old best back, so best 50 and
        // score 30 keeps 50.
        if (PlayerController.score > GameManager.oldHighestScore)
        {
            PlayerPrefsX.SetInt("HighestScore", PlayerController.score);
            isNewHighestScore = true;
        }
        else
        {
            PlayerPrefsX.SetInt("HighestScore", GameManager.oldHighestScore);
            isNewHighestScore = false;
        }

		PlayerPrefsX.Save();
	}

    public static void LoadHintVar()
    {
        PlayerPrefsX.GetInt("GiveHint", ref GameManager.tmpPlayingFirstTime);
        GameManager.playingFirstTime = GameManager.tmpPlayingFirstTime;
    }

    public static void StoreHintVar()
    {
        PlayerPrefsX.SetInt("GiveHint", AllButtonController.giveHint);
        PlayerPrefsX.Save();
    }

}

using UnityEngine;

/// <summary>
/// Marks the loaded level cleared once no enemy is left; GameController shows the success screen from these flags.
/// </summary>
[System.Serializable]
public class LevelSelection : MonoBehaviour
{
    public static bool FirstLevelFlag;
    public static bool SecondLevelFlag;
    public static bool ThirdLevelFlag;

    public virtual void Start()
    {
        // Cleared at level start, so a replay or the next level starts uncleared.
        LevelSelection.FirstLevelFlag = false;
        LevelSelection.SecondLevelFlag = false;
        LevelSelection.ThirdLevelFlag = false;
    }

    public virtual void Update()
    {
        if (GameObject.FindGameObjectsWithTag("Enemy").Length > 0 || FirstLevelFlag || SecondLevelFlag || ThirdLevelFlag)
        {
            return;
        }
        // The menu shows its Level 2 and Level 3 buttons from the saved Level1Cleared and Level2Cleared.
        if (Application.loadedLevel == 1)
        {
            LevelSelection.FirstLevelFlag = true;
            PlayerPrefs.SetString("Level1Cleared", "True");
        }
        else if (Application.loadedLevel == 2)
        {
            LevelSelection.SecondLevelFlag = true;
            PlayerPrefs.SetString("Level2Cleared", "True");
        }
        else if (Application.loadedLevel == 3)
        {
            LevelSelection.ThirdLevelFlag = true;
        }
        PlayerPrefs.Save();
    }
}

/*
 * Persistent manager that sets the language at start, counts launches and keeps a running total of
 * play time. The total is read from SaveData in Start and on resume, grows each frame by the frame
 * time, and is written back on pause and on quit.
 */
using UnityEngine;

public class OldMainManager : MonoBehaviour
{
    private float allPlayTime;  
  
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

    }

    void Start()
    {      
        Language.SetLanguage();

        SaveData.LogInCount++;
        allPlayTime = SaveData.AllPlayTime;

        // Sets a default country only while no country choice has been recorded: Japan for Japanese
        // and the USA for any other language.
        if (SaveData.CountrySelectCheck == 0)
        {
            if (Language.NowLanguage == Language.LANGUAGE.Japanese)
            {
                SaveData.CountrySelect = (int)AIParameter.Country.Japan;
            }
            else
            {
                SaveData.CountrySelect = (int)AIParameter.Country.USA;
            }
        }

    }

    void Update()
    {
        allPlayTime += Time.deltaTime;
    }

    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            SaveData.AllPlayTime = allPlayTime;
            Debug.Log("時間セーブ"); 
        }
        else
        {
            // Reloading on resume picks up the value written when the app paused.
            allPlayTime = SaveData.AllPlayTime;
        }
    }

    private void OnApplicationQuit()
    {
        SaveData.AllPlayTime = allPlayTime;
        Debug.Log("時間セーブ");
    }
}

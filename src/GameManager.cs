/*
 * Plain C# singleton, not a component, created on first use of Instance, that keeps settings such
 * as selected gun, car, level and ad counters in memory for the session. The static
 * LogProgressionEvent prints the status and phase to the console and sends the event to
 * GameAnalytics.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance;

    public int selected_gun;
    public int selected_Car = 1;
    public bool car_park;
    public GameObject car;

    public int Total_Bullets = 10; // For Bullet Reloading.

    public int sound_Num = 1;
    public int selected_Level;
    public int selected_Controll;

    public int AdsCount;
    public int AdLimit;

    public int VideoAds_Count;


    GameManager()
    {

    }

    public static GameManager Instance
    {
        get
        {
            // The private constructor leaves this as the only way to get an instance.
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }

    public static void LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus status, string world, string point, string phase, int prize)
    {
        // world: as like stage.
        // point: as like level 
        // phase: as like current level 

        Debug.Log("Prog:: " + status + ":" + phase);

        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(status, world, point, phase, prize);
    }
}

using UnityEngine;

public class EnemyAndTankManager : MonoBehaviour
{

    public string whatTag;
    public string tankTag;
    float time;
    bool check;

    void Start()
    {
        time = 1;
        check = false;
    }

    void Update()
    {
        // Polls about every 0.9 seconds: the timer runs from 1 down to below 0.1, then resets.
        time -= Time.deltaTime;

        if (time < 0.1f && !check)
        {
            time = 1;
            // Only active tagged objects count. Success fires once when neither tag has any left,
            // and check ends polling.
            if (GameObject.FindGameObjectsWithTag(whatTag).Length < 1 && GameObject.FindGameObjectsWithTag(tankTag).Length < 1)
            {
                check = true;
                GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Dia_Success();
            }
        }
    }
}

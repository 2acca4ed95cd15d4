using UnityEngine;

public class EnemyAndTankManager : MonoBehaviour
{

    public string whatTag;
    public string tankTag;
    float time;
    bool done;

    void Start()
    {
        time = 1;
        done = false;
    }

    void Update()
    {
        // Polls about every 0.9 seconds: the timer runs from 1 down to below 0.1, then resets.
        time -= Time.deltaTime;

        if (time < 0.1f && !done)
        {
            time = 1;
            // Only active tagged objects count. Success fires once when neither tag has any left,
            // and done ends polling.
            if (GameObject.FindGameObjectsWithTag(whatTag).Length < 1 && GameObject.FindGameObjectsWithTag(tankTag).Length < 1)
            {
                done = true;
                GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Dia_Success();
            }
        }
    }
}

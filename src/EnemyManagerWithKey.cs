using UnityEngine;

public class EnemyManagerWithKey : MonoBehaviour
{
    public string whatTag;

    float time;
    bool keyShown;

    public GameObject key;

    void Start()
    {
        time = 1;
        keyShown = false;

        key.SetActive(false);
    }

    void Update()
    {
        time -= Time.deltaTime;

        // Polls about every 0.9 seconds. Once no whatTag objects remain, the key appears and
        // keyShown stops further polling.
        if (time < 0.1f && !keyShown)
        {
            time = 1;
            if (GameObject.FindGameObjectsWithTag(whatTag).Length < 1)
            {
                keyShown = true;
                key.SetActive(true);

            }
        }
    }
}

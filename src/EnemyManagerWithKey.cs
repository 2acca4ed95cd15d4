using UnityEngine;

public class EnemyManagerWithKey : MonoBehaviour
{
    public string whatTag;

    float time;
    bool check;

    public GameObject key;

    void Start()
    {
        time = 1;
        check = false;

        key.SetActive(false);
    }

    void Update()
    {
        time -= Time.deltaTime;

        // Polls about every 0.9 seconds. Once no whatTag objects remain, the key appears and check
        // stops further polling.
        if (time < 0.1f && !check)
        {
            time = 1;
            if (GameObject.FindGameObjectsWithTag(whatTag).Length < 1)
            {
                check = true;
                key.SetActive(true);

            }
        }
    }
}

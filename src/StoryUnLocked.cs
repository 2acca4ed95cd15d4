/*
 * Hides its own GameObject once the saved LockLevels value reaches levels, checking at Start and
 * each time it is enabled; a missing key reads as 0.
 */
using UnityEngine;

public class StoryUnLocked : MonoBehaviour
{

    public int levels;

    void Start()
    {
        if (PlayerPrefs.GetInt("LockLevels") >= levels)
        {
            gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        if (PlayerPrefs.GetInt("LockLevels") >= levels)
        {
            gameObject.SetActive(false);
        }
    }

}

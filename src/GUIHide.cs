/*
 * Deactivates its own GameObject time seconds after Start.
 */
using UnityEngine;

public class GUIHide : MonoBehaviour
{

    public float time;

    void Start()
    {
        Invoke("Hide", time);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }

}

using UnityEngine;

public class GUIHide : MonoBehaviour
{

    public float time;

    void Start()
    {
        // Deactivates this object after time seconds of scaled time.
        Invoke("Method", time);
    }

    void Method()
    {
        gameObject.SetActive(false);
    }

}

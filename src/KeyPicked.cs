using UnityEngine;

public class KeyPicked : MonoBehaviour
{

    bool picked;

    // Use this for initialization
    void Start()
    {
        picked = false;
    }

    void ShowSuccess()
    {
        GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Dia_Success();
    }

    void OnTriggerEnter(Collider other)
    {
        // The first player contact schedules success 1 second later. picked stops later contacts
        // from queueing more.
        if (other.transform.root.tag == "Player" && !picked)
        {
            picked = true;
            Invoke("ShowSuccess", 1f);
        }
    }

}

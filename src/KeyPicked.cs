using UnityEngine;

public class KeyPicked : MonoBehaviour
{

    bool check;

    // Use this for initialization
    void Start()
    {
        check = false;
    }

    void Method()
    {
        GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Dia_Success();
    }

    void OnTriggerEnter(Collider other)
    {
        // The first player contact schedules success 1 second later. check stops later contacts
        // from queueing more.
        if (other.transform.root.tag == "Player" && !check)
        {
            check = true;
            Invoke("Method", 1f);
        }
    }

}

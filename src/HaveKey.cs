/*
 * Records a key pickup: when a collider tagged Key enters this trigger, key becomes true and that
 * object is destroyed.
 */
using UnityEngine;

public class HaveKey : MonoBehaviour
{

    public bool key;

    void Start()
    {
        key = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Key")
        {
            key = true;
            Destroy(other.gameObject);
        }
    }
}

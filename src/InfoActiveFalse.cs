/*
 * Empty behaviour: Start and Update do nothing.
 */
using UnityEngine;

public class InfoActiveFalse : MonoBehaviour
{

    void Start()
    {
    }

    void Update()
    {

    }

}

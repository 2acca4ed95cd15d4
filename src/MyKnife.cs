/*
 * When disabled, sets haveWeapon to true on the WeaponBehavior of this same object.
 */
using UnityEngine;

public class MyKnife : MonoBehaviour
{

    void OnDisable()
    {
        GetComponent<WeaponBehavior>().haveWeapon = true;
    }

}

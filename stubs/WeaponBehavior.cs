// Stand-in for the weapon kit's WeaponBehavior script: only the flag that MyKnife sets.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
}

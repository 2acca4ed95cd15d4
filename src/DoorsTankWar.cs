using UnityEngine;

public class DoorsTankWar : MonoBehaviour {

    public int gateNumber;

    public Animator[] gate1;
    public Animator[] gate2;

    /// <summary>
    /// Any collider entering the trigger opens the group picked by gateNumber. Values other than 1
    /// or 2 do nothing.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (gateNumber == 1)
        {
            OpenFirstGate();
        }
        else if (gateNumber == 2)
        {
            OpenSecondGate();
        }

    }



    void OnTriggerExit(Collider other)
    {
    }

    void OpenFirstGate()
    {
        foreach (var a in gate1)
        {
            // Each Animator needs an "open" trigger parameter.
            a.SetTrigger("open");
        }
    }
    void CloseFirstGate()
    {
        foreach (var a in gate1)
        {
            a.SetTrigger("close");
        }
    }
    void OpenSecondGate()
    {
        foreach (var a in gate2)
        {
            a.SetTrigger("open");
        }
    }
    void CloseSecondGate()
    {
        foreach (var a in gate2)
        {
            a.SetTrigger("close");
        }
    }
}

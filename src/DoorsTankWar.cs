/*
 * Opens a group of gate animators when any collider enters this trigger: gateNumber 1 sends the
 * open trigger to every Animator in gate1, and 2 sends it to every one in gate2.
 */
using UnityEngine;

public class DoorsTankWar : MonoBehaviour {

    public int gateNumber;

    public Animator[] gate1;
    public Animator[] gate2;

    void OnTriggerEnter(Collider other)
    {
        // No tag check is made, so any collider opens the gates; other gateNumber values do
        // nothing.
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
        foreach (var gate in gate1)
        {
            gate.SetTrigger("open");
        }
    }
    void CloseFirstGate()
    {
        foreach (var gate in gate1)
        {
            gate.SetTrigger("close");
        }
    }
    void OpenSecondGate()
    {
        foreach (var gate in gate2)
        {
            gate.SetTrigger("open");
        }
    }
    void CloseSecondGate()
    {
        foreach (var gate in gate2)
        {
            gate.SetTrigger("close");
        }
    }
}

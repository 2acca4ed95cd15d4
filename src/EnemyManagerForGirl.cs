/*
 * Handles the hostage rescue when the player enters this trigger. With objects tagged whatTag
 * still active, or with no key on the HaveKey found at start, it shows a hint through the canvas
 * UIScript; with both done it turns on the second camera and fires the hostage animation trigger.
 * Method reports success through the same UIScript.
 */
using UnityEngine;

public class EnemyManagerForGirl : MonoBehaviour
{

    public string whatTag;
    HaveKey keyForHostage;
    public GameObject secCam;

    UIScript canvasScript;

    Animator anim;

    void Start()
    {
        canvasScript = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();

        secCam.SetActive(false);

        anim = GetComponent<Animator>();

        keyForHostage = FindObjectOfType<HaveKey>();
    }

    void OnTriggerEnter(Collider other)
    {
        // Checks the root's tag, so a child collider of the player also counts.
        if (other.transform.root.tag == "Player")
        {
            if (GameObject.FindGameObjectsWithTag(whatTag).Length < 1 && !keyForHostage.key)
            {
                canvasScript.ShowInfo("Now Search and Find the key to Rescue the Hostage.", 5);
            }

            else if (GameObject.FindGameObjectsWithTag(whatTag).Length < 1 && keyForHostage.key)
            {
                secCam.SetActive(true);
                anim.SetTrigger("hostage");
            }

            else
            {
                canvasScript.ShowInfo("Shoot all enemies and pick up the key to release hostage.", 5);
            }
        }
    }

    public void Method()
    {
        canvasScript.Dia_Success();
    }
}

/*
 * Hides both assigned canvases when the scene starts; Update does nothing.
 */
using UnityEngine;

public class CutScene : MonoBehaviour
{

    public Canvas uiCanvas;
    public Canvas controllerCanvas;

    void Start()
    {
        uiCanvas.enabled = false;
        controllerCanvas.enabled = false;

    }

    void Update()
    {

    }
}

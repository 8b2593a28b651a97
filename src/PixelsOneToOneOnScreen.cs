using UnityEngine;

/// <summary>
/// Camera sizing for pixel-exact drawing.
/// </summary>
public class PixelsOneToOneOnScreen : MonoBehaviour {

    void Awake()
    {
        //Kamera sorg dafür, dass Objekte möglichst genau auf Pixelebene dargestellt werden.
        GetComponent<Camera>().orthographicSize = (Screen.height / 2);
    }

}

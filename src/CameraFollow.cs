using UnityEngine;

/// <summary>
/// On the game screen's object tagged GameController. It holds the tutorial's step-4 object.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public GameObject tut4;

    public void ActiveTut4()
    {
        tut4.SetActive(true);
    }
}

using UnityEngine;

/// <summary>
/// Loading screen. It counts one a frame up to GameManager.LoadingTime, then loads GameManager.SceneName.
/// </summary>
public class LoadingManager : MonoBehaviour
{
    private float count;

    void Update()
    {
        count++;
        if (count == GameManager.GetInstance().LoadingTime)
        {
            Application.LoadLevelAsync(GameManager.GetInstance().SceneName);
        }
    }
}

/*
 * Tracks the tower's health for one game. Start sets GameManager.healthTower from the saved tower
 * level, clears the enemy list and score, loads an interstitial ad and creates a leaderboard user.
 * get_dameEnemy subtracts each hit and plays a short hit animation while health stays above 0. At
 * 0 it starts a single defeat path: Lose for stages below 51, LoseEndless otherwise. Update shows
 * the current health every frame, and both defeat coroutines end by setting Time.timeScale to 0.
 */
#region Using Directives

using UnityEngine;
using System.Collections;

#endregion

public class TowerManager : MonoBehaviour
{
    #region Variables

    private int healthTower;
    /// <summary>
    /// Saved tower level: 0 to 4 give 1000 to 3000 health in steps of 500, and any other value
    /// leaves healthTower unchanged.
    /// </summary>
    private int tower;
    public tk2dTextMesh TexhMeshTowerhealth;
    public tk2dTextMesh TexhMeshScore;

    //// system lose
    public GameObject systemLose;

    //// endless 
    public GameObject systemEndless;
    public GameObject[] systemStarEndless;
    /// <summary>
    /// isLose is set at the start of Lose; get_dameEnemy checks it before starting Lose.
    /// </summary>
    private bool isLose;
    private bool isDefeated;
    #endregion

    #region Methods
    void Start()
    {
        AndroidAdMobController.instance.LoadInterstitialAd();
        tower = VariableSave.key_tower;
        switch (tower)
        {
            case 0:
                GameManager.GetInstance().healthTower = 1000;
                break;
            case 1:
                GameManager.GetInstance().healthTower = 1500;
                break;
            case 2:
                GameManager.GetInstance().healthTower = 2000;
                break;
            case 3:
                GameManager.GetInstance().healthTower = 2500;
                break;
            case 4:
                GameManager.GetInstance().healthTower = 3000;
                break;
        }
        // Resets the shared enemy list and score at the start of each game.
        GameManager.GetInstance().AllEnemy.Clear();
        GameManager.GetInstance().Score = 0;
        GameLeaderboard.CreateUser(GameConstants.facebookId, GameConstants.password, GameConstants.email,
                   GameConstants.userName, GameConstants.gender);
    }

    void Update()
    {
        TexhMeshTowerhealth.text = GameManager.GetInstance().healthTower.ToString();
        TexhMeshTowerhealth.Commit();
    }

    public void get_dameEnemy(int damage)
    {
        // Health may go below 0 here and is clamped just after, so a tower at 30 hit for 50 ends
        // at 0.
        GameManager.GetInstance().healthTower = GameManager.GetInstance().healthTower - damage;
        // isDefeated makes the loss logic run only once, even if more hits arrive after health
        // reaches 0.
        if (GameManager.GetInstance().healthTower <= 0)
        {
            GameManager.GetInstance().healthTower = 0;
            if (!isDefeated)
            {
                isDefeated = true;
                gameObject.GetComponent<SkeletonAnimation>().AnimationName = "bi thua";
                if (GameManager.GetInstance().stage < 51)
                {
                    if (!isLose)
                    {
                        StartCoroutine(Lose());
                    }
                }
                else
                {
                    StartCoroutine(LoseEndless());
                }

            }
        }
        else
        {
            // Each non-fatal hit starts its own coroutine, so overlapping hits restart the hit
            // animation.
            StartCoroutine(ChangeAnimation());
        }
    }

    /// <summary>
    /// Plays "bi danh" for 0.2 seconds, then returns to "dung im" only if the tower was not
    /// defeated meanwhile, so "bi thua" is never replaced.
    /// </summary>
    IEnumerator ChangeAnimation()
    {
        gameObject.GetComponent<SkeletonAnimation>().AnimationName = "bi danh";
        yield return new WaitForSeconds(0.2f);
        if (!isDefeated)
        {
            gameObject.GetComponent<SkeletonAnimation>().AnimationName = "dung im";
        }
    }

    IEnumerator Lose()
    {
        isLose = true;
        systemLose.SetActive(true);
        Audio.Instance.PlayLose();
        // This delay counts scaled time; timeScale is set to 0 only after it ends.
        yield return new WaitForSeconds(1.5f);
        // With VariableSave.Rate at 0, every third loss shows a rating prompt instead of the ad:
        // counts 1 and 2 show ads, count 3 prompts and resets to 0.
        if (VariableSave.Rate == 0)
        {
            GameManager.GetInstance().intCountGame = GameManager.GetInstance().intCountGame + 1;
            if ((GameManager.GetInstance().intCountGame)%3==0)
            {
                GameManager.GetInstance().intCountGame = 0;
                UniRate.Instance.PromptIfNetworkAvailable();
            }
            else
            {
                AndroidAdMobController.instance.ShowInterstitialAd();
            } 
        }
        else
        {
            AndroidAdMobController.instance.ShowInterstitialAd();
        }
        // Submits the saved total star count to the leaderboard, not a result of this game.
        GooglePlayManager.Instance.SubmitScoreById(VariableSave._idLeaderBoard, VariableSave.key_Star_All);
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Endless mode shows the score and awards 1 to 5 stars by band; a score of 500 or less gives
    /// none. For example, 3000 falls in 2500 to 3999, so three star objects appear and key_Star_All
    /// rises by 3.
    /// </summary>
    IEnumerator LoseEndless()
    {
        systemEndless.SetActive(true);
        TexhMeshScore.text = GameManager.GetInstance().Score.ToString();
        TexhMeshScore.Commit();
        if (GameManager.GetInstance().Score > 500 && GameManager.GetInstance().Score < 1000)
        {
            systemStarEndless[0].SetActive(true);
            VariableSave.key_Star_All = VariableSave.key_Star_All + 1;
        }
        else if (GameManager.GetInstance().Score >= 1000 && GameManager.GetInstance().Score < 2500)
        {
            systemStarEndless[0].SetActive(true);
            systemStarEndless[1].SetActive(true);
            VariableSave.key_Star_All = VariableSave.key_Star_All + 2;
        }
        else if (GameManager.GetInstance().Score >= 2500 && GameManager.GetInstance().Score < 4000)
        {
            systemStarEndless[0].SetActive(true);
            systemStarEndless[1].SetActive(true);
            systemStarEndless[2].SetActive(true);
            VariableSave.key_Star_All = VariableSave.key_Star_All + 3;
        }
        else if (GameManager.GetInstance().Score >= 4000 && GameManager.GetInstance().Score < 8000)
        {
            systemStarEndless[0].SetActive(true);
            systemStarEndless[1].SetActive(true);
            systemStarEndless[2].SetActive(true);
            systemStarEndless[3].SetActive(true);
            VariableSave.key_Star_All = VariableSave.key_Star_All + 4;
        }
        else if (GameManager.GetInstance().Score >= 8000)
        {
            systemStarEndless[0].SetActive(true);
            systemStarEndless[1].SetActive(true);
            systemStarEndless[2].SetActive(true);
            systemStarEndless[3].SetActive(true);
            systemStarEndless[4].SetActive(true);
            VariableSave.key_Star_All = VariableSave.key_Star_All + 5;
        }
        Audio.Instance.PlayLose();
        yield return new WaitForSeconds(0.2f);
        // The ad shows after 0.2 seconds, then the game freezes.
        AndroidAdMobController.instance.ShowInterstitialAd();
        Time.timeScale = 0f;
    }
    #endregion
}

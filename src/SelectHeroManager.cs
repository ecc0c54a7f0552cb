/*
 * Runs the hero selection screen. Start shows the tutorial hand when VariableSave.index is 1,
 * shows Boy or Girl from GameManager.key_Hero and displays the total star count. It also slides
 * the profile and stone background into place, sets the sound buttons from the saved setting and
 * connects to Google Play if no connection exists yet. The Onclick methods change scenes or flip
 * the saved sound setting; the public methods open the leaderboard, a store page or a social page.
 */
#region Using Directives

using UnityEngine;
using System;
using System.Collections;

#endregion

public class SelectHeroManager : MonoBehaviour
{
    #region Fields

    public GameObject SoundOn;
    public GameObject SoundOff;
    public GameObject profile;
    public GameObject bg_stone;
    public GameObject Boy;
    public GameObject Girl;
    public tk2dTextMesh TexhMeshStarAll;
    private int sound;
    private int starAll;
    public GameObject handBattle;
    #endregion

    #region Methods

    public static event Action<string> DisplayPublisher = delegate { };

    private string PublisherName = "Sample Studio";

    private void Start()
    {
        if (VariableSave.index == 1)
        {
            handBattle.SetActive(true);
        }
        else
        {
            handBattle.SetActive(false);
        }
        // Restores normal time, which TowerManager sets to 0 when a game is lost.
        Time.timeScale = 1f;
        sound = VariableSave.key_sound;
        starAll = VariableSave.key_Star_All;
        TexhMeshStarAll.text = starAll.ToString();
        TexhMeshStarAll.Commit();
        // key_Hero 1 shows Boy; any other value, including 0, shows Girl.
        if (GameManager.GetInstance().key_Hero == 1)
        {
            Boy.SetActive(true);
            Girl.SetActive(false);
        }
        else
        {
            Boy.SetActive(false);
            Girl.SetActive(true);
        }
        // Tweens the profile to y 0 and the stone background to local x -1.9, each over 0.5
        // seconds.
        LeanTween.moveY(profile, 0, 0.5f);
        LeanTween.moveLocalX(bg_stone, -1.9f, 0.5f);
        if (sound == 1)
        {
            SoundOff.SetActive(false);
            SoundOn.SetActive(true);
        }
        else
        {
            SoundOff.SetActive(true);
            SoundOn.SetActive(false);
        }


        if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
        {
            GooglePlayConnection.Instance.Connect();
        }
    }

    /// <summary>
    /// The On button is visible while sound is on; clicking it saves 0 to VariableSave.key_sound,
    /// so Start shows the Off button next time.
    /// </summary>
    private void OnclickSoundOn()
    {
        SoundOn.SetActive(false);
        SoundOff.SetActive(true);
        sound = 0;
        VariableSave.key_sound = sound;
    }

    private void OnclickSoundOff()
    {
        SoundOn.SetActive(true);
        SoundOff.SetActive(false);
        sound = 1;
        VariableSave.key_sound = sound;
    }

    private void OnclickBack()
    {
        Application.LoadLevel("Menu");
    }

    private void OnclickCheckPoint()
    {
        Application.LoadLevel("CheckPoint");
    }

    private void OnclickUpgrade()
    {
        Application.LoadLevel("Upgrade");
    }

    private void OnclickBegin()
    {
        // Tutorial step 1 moves to 2 here; SelectMapManager shows its hand when index is 2.
        if (VariableSave.index == 1)
        {
            VariableSave.index = 2;
        }
        // The GameManager assignments after Application.LoadLevel still run, because the scene
        // change takes effect only after this frame.
        Application.LoadLevel("Loading");
        GameManager.GetInstance().SceneName = "SelectMap";
        GameManager.GetInstance().LoadingTime = 60f;
    }

    public void onClickLeaderboard()
    {
        GooglePlayManager.Instance.ShowLeaderBoardById(VariableSave._idLeaderBoard);
    }

    public void onClickRate()
    {
        Application.OpenURL("market://details?id=com.example.giant.hunter.archery");
    }

    public void onClickMore()
    {
        if (DisplayPublisher != null)
        {
            StartCoroutine(OpenFacebookPage());
        }
    }

    private IEnumerator OpenFacebookPage()
    {
        // If the Facebook app opened, the game usually pauses before the check half a second later,
        // so more than a second of real time passes. If a second or less has passed, the app did not
        // open and the web page is used.
        float time = Time.realtimeSinceStartup;
        Application.OpenURL("fb://profile/YOUR_FACEBOOK_PAGE_ID");
        // WaitForSeconds counts scaled time, which Start sets to normal speed.
        yield return new WaitForSeconds(0.5f);
        if (Time.realtimeSinceStartup - time <= 1)
        {
            Application.OpenURL("https://www.facebook.com/SampleStudioPage/");
        }
    }
    #endregion
}

/*
 * Offers a randomly chosen gift and, if accepted, plays a rewarded Unity Ads video, granting the
 * gift only when the video finishes. The index picked in Start drives both the icon shown and the
 * saved counter the ad callback increments, so both switches must stay in step.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class RewardDialog : MonoBehaviour
{

    public tk2dSprite icon;
    int rd;

    void Start()
    {

        // The integer overload excludes the upper bound, so rd is 0 to 3, one per case below.
        rd = Random.Range(0, 4);
        switch (rd)
        {
            case 0:
                icon.SetSprite("star");
                break;
            case 1:
                icon.SetSprite("baozha");
                break;
            case 2:
                icon.SetSprite("bingfeng");
                break;
            case 3:
                icon.SetSprite("chongjiqiang");
                break;
        }
    }

    void Accept()
    {

        ShowAds();
        // The dialog hides right after starting the ad; the result callback runs later and still
        // reads rd from this component.
        gameObject.SetActive(false);
    }

    void Deaccept()
    {

        gameObject.SetActive(false);
    }

    public void ShowAds()
    {

        if (Advertisement.IsReady())
        {


            Advertisement.Show("rewardedVideo", new ShowOptions
            {
                resultCallback = result =>
                {

                    Debug.Log(result.ToString());

                    switch (result)
                    {
                        case ShowResult.Failed:
                            AndroidMessage.Create("Opps", "Faild to load ads!");


                            break;
                        case ShowResult.Skipped:
                            IOSMessage.Create("Opps", "Faild to receive gift!");
                            AndroidMessage.Create("Opps", "Faild to receive gift!");

                            break;
                        case ShowResult.Finished:

                            AndroidMessage.Create("Congratulations", "The Gift has been received successfully.!");
                            // For example, rd 2 showed the bingfeng icon in Start, and here it
                            // adds one to key_skillIce.
                            switch (rd)
                            {

                                case 0:
                                    VariableSave.key_Star_All += 1;
                                    break;
                                case 1:
                                    VariableSave.key_skillFire += 1;
                                    break;
                                case 2:
                                    VariableSave.key_skillIce += 1;
                                    break;
                                case 3:
                                    VariableSave.key_SkillRecover += 1;
                                    break;
                            }

                            // Saves after each finished video so the incremented counter persists.
                            VariableSave.SaveGame();
                            break;

                    }
                }
            });
        }
        else if (Advertisement.isSupported)
        {
            // With no ad ready on a supported platform, this only initializes again; no video
            // plays and nothing is granted on this call.
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
        else
        {
            Debug.Log("Platform not supported");
        }
    }
}

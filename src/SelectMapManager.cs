/*
 * Runs the map screen. Start saves the game, shows the tutorial hand that matches
 * VariableSave.index 2, 4 or 6, spawns the ads button, re-highlights the bow chosen earlier and
 * unlocks the first key_stage stages with their star icons. Update applies the available or dimmed
 * state of the fire, poison and ice bows from their saved upgrade levels. Picking a bow sets the
 * highlight and GameManager.SelectBow; picking a map stores the stage and loads the Loading scene.
 * The tutorial index moves from 2 to 3 on a map click, from 4 to 5 on Upgrade and from 6 to 7 on
 * the ads button.
 */
#region Using Directives

using UnityEngine;

#endregion

public class SelectMapManager : MonoBehaviour
{
    #region Variables

    /// <summary>
    /// Highlights indexed 0 to 3 for normal, fire, poison and ice; ClickBow leaves one at most
    /// visible.
    /// </summary>
    public GameObject[] select;
    /// <summary>
    /// BowAll and Bows are indexed 0 fire, 1 poison, 2 ice: an owned bow gets its BowAll collider
    /// enabled and full colour, an unowned one gets its Bows sprite dimmed to 0.3 alpha.
    /// </summary>
    public GameObject[] BowAll;
    public GameObject[] Bows;
    /// <summary>
    /// Lock_stage, sao1, sao2, sao3 and GameManager.star are read at indices 0 to key_stage - 1, so
    /// each needs at least key_stage entries.
    /// </summary>
    public GameObject[] Lock_stage;
    public GameObject[] sao1;
    public GameObject[] sao2;
    public GameObject[] sao3;
    private int BowFire;
    private int BowPoison;
    private int BowIce;
    private int key_stage;
    public GameObject _viewAds;
    public GameObject _viewAdsDialog;
    /// <summary>
    /// The spawned copy of _viewAds; its button calls ShowAds on this object, which destroys it.
    /// </summary>
    private GameObject ads;
    public GameObject _hand;
    public GameObject _handUpgrade;
    public GameObject _handAds;
    #endregion

    #region Methods
    private void Start()
    {
        if (VariableSave.index == 2)
        {
            _hand.SetActive(true);
        }
        else
        {
            _hand.SetActive(false);
        }
        if(VariableSave.index == 4)
        {
            _handUpgrade.SetActive(true);
        }
        else
        {
            _handUpgrade.SetActive(false);
        }
        if(VariableSave.index == 6)
        {
            _handAds.SetActive(true);
        }
        else
        {
            _handAds.SetActive(false);
        }
        VariableSave.SaveGame();
        // The button is cloned at _viewAds' own position and rotation, and its tk2dUIItem is
        // pointed at ShowAds on this object by method name.
        ads = Instantiate(_viewAds, _viewAds.transform.position, _viewAds.transform.rotation) as GameObject;
        ads.GetComponent<tk2dUIItem>().sendMessageTarget = gameObject;
        ads.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "ShowAds";
        Time.timeScale = 1f;

        // SelectBow 1 to 4 restores the earlier choice; any other value leaves the highlights as
        // set in the scene.
        switch (GameManager.GetInstance().SelectBow)
        {
            case 1:
                PickBowNormal();
                break;
            case 2:
                PickBowFire();
                break;
            case 3:
                PickBowPoison();
                break;
            case 4:
                PickBowIce();
                break;
        }

        key_stage = VariableSave.key_stage;
        BowFire = VariableSave.upgradeBow1;
        BowPoison = VariableSave.upgradeBow2;
        BowIce = VariableSave.upgradeBow3;

        // Saved stars replace GameManager.star only when the ES2 key exists; otherwise the array
        // already in memory is used.
        if (ES2.Exists("star_key"))
        {
            GameManager.GetInstance().star = ES2.LoadArray<int>("star_key");
        }
        // Each unlocked stage i loses its lock and shows 0 to 3 sao objects from star[i]; for
        // example, star[i] = 2 shows sao1 and sao2. Stages from key_stage on keep their locks.
        for (int i = 0; i < key_stage; i++)
        {
            Lock_stage[i].SetActive(false);
            switch (GameManager.GetInstance().star[i])
            {
                case 0:
                    sao1[i].SetActive(false);
                    sao2[i].SetActive(false);
                    sao3[i].SetActive(false);
                    break;
                case 1:
                    sao1[i].SetActive(true);
                    sao2[i].SetActive(false);
                    sao3[i].SetActive(false);
                    break;
                case 2:
                    sao1[i].SetActive(true);
                    sao2[i].SetActive(true);
                    sao3[i].SetActive(false);
                    break;
                case 3:
                    sao1[i].SetActive(true);
                    sao2[i].SetActive(true);
                    sao3[i].SetActive(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Called by name from the ads button. Destroying the button means only one click reaches here
    /// from it on each visit, and the dialog opens.
    /// </summary>
    public void ShowAds()
    {
        if(VariableSave.index == 6)
        {
            _handAds.SetActive(false);
            VariableSave.index = 7;
        }
        if (ads != null)
        {
            Destroy(ads);
        }
        if (_viewAdsDialog != null)
        {
            _viewAdsDialog.SetActive(true);
        }
    }

    /// <summary>
    /// Reads only fields set in Start, so it applies the same bow states every frame; a locked
    /// bow's BowAll collider stays as the scene set it.
    /// </summary>
    private void Update()
    {
        if (BowFire > 0)
        {
            BowAll[0].GetComponent<Collider>().enabled = true;
            BowAll[0].GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            Bows[0].GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.3f);
        }
        if (BowPoison > 0)
        {
            BowAll[1].GetComponent<Collider>().enabled = true;
            BowAll[1].GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            Bows[1].GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.3f);
        }
        if (BowIce > 0)
        {
            BowAll[2].GetComponent<Collider>().enabled = true;
            BowAll[2].GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            Bows[2].GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.3f);
        }
    }

    private void OnclickBack()
    {
        Application.LoadLevelAsync("SelectHero");
    }

    private void OnclickUpgrade()
    {
        Application.LoadLevelAsync("Upgrade");
        // Tutorial step 4 moves to 5 when Upgrade is opened.
        if(VariableSave.index == 4)
        {
            VariableSave.index = 5;
        }
    }

    /// <summary>
    /// Shows select[click] and hides every other entry; a click index outside the array hides them
    /// all.
    /// </summary>
    private void ClickBow(int click)
    {
        for (int i = 0; i < select.Length; i++)
        {
            if (i == click)
            {
                select[i].SetActive(true);
            }
            else
            {
                select[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// The Pick methods pair highlight indices 0 to 3 with SelectBow values 1 to 4.
    /// </summary>
    private void PickBowNormal()
    {
        ClickBow(0);
        GameManager.GetInstance().SelectBow = 1;
    }

    private void PickBowFire()
    {
        ClickBow(1);
        GameManager.GetInstance().SelectBow = 2;
    }

    private void PickBowPoison()
    {
        ClickBow(2);
        GameManager.GetInstance().SelectBow = 3;
    }

    private void PickBowIce()
    {
        ClickBow(3);
        GameManager.GetInstance().SelectBow = 4;
    }

    /// <summary>
    /// Receives the clicked tk2dUIItem and takes the stage number from the ButtonIndex component on
    /// the same object; the GameManager values are set before the scene change.
    /// </summary>
    public void OnclickMap(tk2dUIItem a)
    {
        if(VariableSave.index == 2)
        {
            VariableSave.index = 3;
        }
        GameManager.GetInstance().stage = a.gameObject.GetComponent<ButtonIndex>().index;
        GameManager.GetInstance().SceneName = "GamePlay";
        GameManager.GetInstance().LoadingTime = 150f;
        Application.LoadLevel("Loading");
    }
    #endregion
}

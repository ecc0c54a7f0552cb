/*
 * Restores the bow choice saved in GameManager when the scene starts, showing its marker and
 * writing the same code back; the Pick methods map marker indices 0–3 to bow codes 1–4. Each
 * frame, each bow in BowAll whose upgrade count is above zero gets its collider enabled and a
 * white tint. Other handlers load scenes asynchronously.
 */
using UnityEngine;

public class CheckPointManger : MonoBehaviour
{
    public GameObject[] select;
    public GameObject[] BowAll;
    private int BowFire;
    private int BowPoison;
    private int BowIce;
    // Use this for initialization
   
    void Start ()
    {
        // Restores normal time flow on entering this scene.
        Time.timeScale = 1.0f;
        // A SelectBow value outside 1–4 matches no case, so no marker is shown.
        switch(GameManager.GetInstance().SelectBow)
        {
                case 1: PickBowNormal();
                    break;
                case 2: PickBowFire();
                    break;
                case 3: PickBowPoison();
                    break;
                case 4: PickBowIce();
                    break;
        }
        // Upgrade counts are read only here, so changes made later in this scene do not show until
        // it loads again.
        BowFire = VariableSave.upgradeBow1;
        BowPoison = VariableSave.upgradeBow2;
        BowIce = VariableSave.upgradeBow3;
    }

    void Update()
    {
        // These checks only enable; nothing here disables or dims a bow whose count is zero.
        if (BowFire > 0)
        {
            BowAll[0].GetComponent<Collider>().enabled = true;
            BowAll[0].GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
        }
        if (BowPoison > 0)
        {
            BowAll[1].GetComponent<Collider>().enabled = true;
            BowAll[1].GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }
        if (BowIce > 0)
        {
            BowAll[2].GetComponent<Collider>().enabled = true;
            BowAll[2].GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }
    }

    void Onclickstart()
    {

        GameManager.GetInstance().stage = 51;
        Application.LoadLevelAsync("GamePlay");
    }
    void OnclickBack()
    {

        Application.LoadLevelAsync("SelectHero");
    }

    void OnclickUpgrade()
    {

        Application.LoadLevelAsync("Upgrade");
    }

    void ClickBow(int click)
    {
        // Shows only the marker at index click and hides the rest; an out-of-range click hides all
        // of them.
        for (int i = 0; i < select.Length; i++ )
        {
             if (i == click)
                 select[i].SetActive(true);
             else
                select[i].SetActive(false);

        }
    }

    void PickBowNormal()
    {
        ClickBow(0);
        GameManager.GetInstance().SelectBow = 1;
    }

    void PickBowFire()
    {
        ClickBow(1);
        GameManager.GetInstance().SelectBow = 2;
    }

    void PickBowPoison()
    {
        ClickBow(2);
        GameManager.GetInstance().SelectBow = 3;
    }

    void PickBowIce()
    {
        ClickBow(3);
        GameManager.GetInstance().SelectBow = 4;
    }

}

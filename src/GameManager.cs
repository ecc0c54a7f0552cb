using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// State the screens share for the whole run: the chosen bow and hero, the stage, where the loading screen
/// goes next, the tower's health, the score, the live enemies and the stars won per stage.
/// </summary>
public class GameManager
{
    private static GameManager instance;
    public static bool isPause;
    public int SelectBow = 1;
    public int stage = 1;
    public string SceneName;
    public float LoadingTime;
    public int healthTower;
    public int Score;
    public List<GameObject> AllEnemy = new List<GameObject>();
    public int[] star = new int[50];
    public int intCountGame;

    public static GameManager GetInstance()
    {
        if (instance == null)
        {
            instance = new GameManager();
        }
        return instance;
    }

    /// <summary>
    /// 1 is the Boy and 0 the Girl. The Girl is the paid hero (shop item 12), so it reads 0 only once she is
    /// bought.
    /// </summary>
    public int key_Hero
    {
        get { return VariableSave.key_HeroGirl == 1 ? 0 : 1; }
    }
}

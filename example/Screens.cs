/*
 * Builds each screen's object tree in code, the way its scene would hold it, and hands the
 * copy-only objects to the engine. StartGame makes the Main and Audio objects and then calls Load
 * for the hero screen. Load rejects unknown names, clears EnemyPrefabs, makes a root named after
 * the screen and lets that screen's builder hang everything under it. It then passes every object
 * that Prefab gathered to Engine.MakePrefab, all between Engine.BeginLoad and Engine.EndLoad. The
 * builders share small helpers (Make, Button, Many, Text, Tagged) and fill the fields of the
 * screen's manager component, which sits on the root.
 */
#region Using Directives

using System.Collections.Generic;
using UnityEngine;

#endregion

/// <summary>
/// The scenes' part: lays out each screen as its scene would, with blank placeholders for the art.
/// </summary>
public static class Screens
{
    #region Fields

    /// <summary>
    /// Enemy prefabs of the game screen, by TypeOfEnemy.
    /// </summary>
    public static GameObject[] EnemyPrefabs;

    /// <summary>
    /// Damage each enemy type deals to the tower or the wall, by TypeOfEnemy.
    /// </summary>
    private static readonly int[] enemyDamage = { 50, 60, 70, 90, 110, 130, 150, 120, 100, 200, 250, 300, 280, 260 };

    /// <summary>
    /// Objects made by Prefab during the current Load; Load hands them to Engine.MakePrefab and
    /// empties the list, so one screen's prefabs are never handed over again by the next.
    /// </summary>
    private static readonly List<GameObject> prefabs = new List<GameObject>();

    #endregion

    #region Methods

    /// <summary>
    /// The objects that the first scene keeps for the whole run, then the hero screen.
    /// </summary>
    public static void StartGame()
    {
        // Main and Audio are made with no parent, so they sit at the top level rather than under
        // any screen root.
        Engine.BeginLoad(true);
        GameObject main = Make("Main", null);
        main.AddComponent<VariableSave>();
        main.AddComponent<AdsController>();
        GameObject sound = Make("Audio", null);
        Audio audio = sound.AddComponent<Audio>();
        // Play calls source.PlayOneShot, so source is set right after the component is added,
        // along with every clip the Play methods use.
        audio.source = sound.AddComponent<AudioSource>();
        audio.arrow = new AudioClip("arrow");
        audio.hitArrowEnemy = new AudioClip("hitArrowEnemy");
        audio.steel = new AudioClip("steel");
        audio.lose = new AudioClip("lose");
        audio.enemy1Die = new AudioClip("enemy1Die");
        audio.enemy2Die = new AudioClip("enemy2Die");
        audio.enemy3Die = new AudioClip("enemy3Die");
        Engine.EndLoad();
        // Called after EndLoad, so the hero screen is laid out in a load of its own.
        Load("SelectHero");
    }

    /// <summary>
    /// Loads the screen of that name; false where there is none.
    /// </summary>
    public static bool Load(string name)
    {
        // Known names are checked before anything is built, so an unknown name returns false and
        // leaves the current screen as it is.
        switch (name)
        {
            case "SelectHero":
            case "SelectMap":
            case "CheckPoint":
            case "Upgrade":
            case "Loading":
            case "GamePlay":
                break;
            default:
                return false;
        }
        Engine.BeginLoad();
        // Only GamePlay fills EnemyPrefabs again, so a null value means the current screen is not
        // GamePlay; Session.Spawn relies on this.
        EnemyPrefabs = null;
        // Every builder below takes this root as m and parents its objects under it; the root has
        // no parent itself.
        GameObject root = Make(name, null);
        switch (name)
        {
            case "SelectHero":
                SelectHero(root);
                break;
            case "SelectMap":
                SelectMap(root);
                break;
            case "CheckPoint":
                CheckPoint(root);
                break;
            case "Upgrade":
                Upgrade(root);
                break;
            case "Loading":
                // The loading screen needs nothing else, because LoadingManager reads its target
                // and its frame count from GameManager.
                root.AddComponent<LoadingManager>();
                break;
            case "GamePlay":
                GamePlay(root);
                break;
        }
        // Only objects made through Prefab reach here; objects made with Make under root stay part
        // of the screen.
        foreach (GameObject prefab in prefabs)
        {
            Engine.MakePrefab(prefab);
        }
        prefabs.Clear();
        Engine.EndLoad();
        return true;
    }

    private static void SelectHero(GameObject m)
    {
        SelectHeroManager s = m.AddComponent<SelectHeroManager>();
        // Index -1 gives these buttons no ButtonIndex, and they send their message to the root,
        // where SelectHeroManager sits.
        s.SoundOn = Button("SoundOn", m, "OnclickSoundOn", m, -1, true);
        s.SoundOff = Button("SoundOff", m, "OnclickSoundOff", m, -1, true);
        s.profile = Make("profile", m, 0, 6);
        s.bg_stone = Make("bg_stone", m, -8, -3);
        // Boy and Girl share the same spot; which one shows is left to SelectHeroManager.
        s.Boy = Make("Boy", m, -2, -1);
        s.Girl = Make("Girl", m, -2, -1);
        s.TexhMeshStarAll = Text("starAll", m);
        s.handBattle = Make("handBattle", m);
    }

    private static void SelectMap(GameObject m)
    {
        SelectMapManager s = m.AddComponent<SelectMapManager>();
        // Four inactive children, select0 to select3.
        s.select = Many("select", 4, m);
        s.BowAll = BowButtons(m);
        // Bows and BowAll are the same array object, not two copies.
        s.Bows = s.BowAll;
        s.Lock_stage = new GameObject[50];
        s.sao1 = new GameObject[50];
        s.sao2 = new GameObject[50];
        s.sao3 = new GameObject[50];
        // Stage buttons carry ButtonIndex 1 to 50 while the arrays are 0-based; for example stage1
        // has index 1 and its lock and stars go in Lock_stage[0], sao1[0], sao2[0] and sao3[0].
        for (int i = 0; i < 50; i++)
        {
            GameObject stage = Button("stage" + (i + 1), m, "OnclickMap", m, i + 1, true);
            s.Lock_stage[i] = Make("lock", stage);
            // Session.Takes refuses any button that has an active child with a Collider, so while
            // this lock is active the stage takes no press; the stars start inactive.
            s.Lock_stage[i].AddComponent<Collider>();
            s.sao1[i] = Make("star1", stage, 0, 0, false);
            s.sao2[i] = Make("star2", stage, 0, 0, false);
            s.sao3[i] = Make("star3", stage, 0, 0, false);
        }
        // viewAds has no method name and no target.
        s._viewAds = Button("viewAds", m, null, null, -1, true);
        s._viewAdsDialog = Make("rewardDialog", m, 0, 0, false);
        // The dialog starts inactive, and Accept and Deaccept are sent to the dialog itself, where
        // RewardDialog sits; until the dialog is shown its buttons are not active in the hierarchy
        // and take no press.
        s._viewAdsDialog.AddComponent<RewardDialog>().icon = Make("icon", s._viewAdsDialog).AddComponent<tk2dSprite>();
        Button("accept", s._viewAdsDialog, "Accept", s._viewAdsDialog, -1, true);
        Button("deaccept", s._viewAdsDialog, "Deaccept", s._viewAdsDialog, -1, true);
        s._hand = Make("hand", m);
        s._handUpgrade = Make("handUpgrade", m);
        s._handAds = Make("handAds", m);
    }

    private static void CheckPoint(GameObject m)
    {
        CheckPointManger c = m.AddComponent<CheckPointManger>();
        // Same select and bow layout as SelectMap, with no stage buttons.
        c.select = Many("select", 4, m);
        c.BowAll = BowButtons(m);
    }

    private static void Upgrade(GameObject m)
    {
        UpgradeManager u = m.AddComponent<UpgradeManager>();
        u.systemUpgradePlayer = Make("systemUpgradePlayer", m);
        u.systemUpgradeBow = Make("systemUpgradeBow", m, 0, 0, false);
        u.systemShop = Make("systemShop", m, 0, 0, false);
        u.systemStarShop = Make("systemStarShop", m, 0, 0, false);
        u.systemUpgradeall = Make("systemUpgradeall", m, 0, 0, false);
        u.systemShopAll = Make("systemShopAll", m, 0, 0, false);
        // Indices 0 to 5 go under the player panel and 6 to 8 under the bow panel. For example, i
        // = 7 gives "upgrade7" under systemUpgradeBow with ButtonIndex 7. The bow panel starts
        // inactive, so its buttons take no press until it is shown.
        for (int i = 0; i < 9; i++)
        {
            Button("upgrade" + i, i < 6 ? u.systemUpgradePlayer : u.systemUpgradeBow, "OnclickUpgrade", m, i, true);
        }
        // Indices 9 to 11 continue the OnclickUpgrade numbering; these three start locked, with
        // their collider off and their sprite at alpha 0.3.
        u.EffUpgradeFire = Button("effFire", u.systemUpgradeBow, "OnclickUpgrade", m, 9, false);
        u.EffUpgradePoison = Button("effPoison", u.systemUpgradeBow, "OnclickUpgrade", m, 10, false);
        u.EffUpgradeIce = Button("effIce", u.systemUpgradeBow, "OnclickUpgrade", m, 11, false);
        // Shop indices run from 12 to 15 on OnclickShopAll: the Girl is 12, and the loop adds
        // shop13, shop14 and shop15.
        u.Herogirl = Button("heroGirl", u.systemShop, "OnclickShopAll", m, 12, true);
        for (int i = 13; i < 16; i++)
        {
            Button("shop" + i, u.systemShop, "OnclickShopAll", m, i, true);
        }
        // Each call makes four inactive children named by plain concatenation, for example
        // upgrade1_0 to upgrade1_3.
        u.Upgrade1 = Many("upgrade1_", 4, m);
        u.Upgrade2 = Many("upgrade2_", 4, m);
        u.Upgrade3 = Many("upgrade3_", 4, m);
        u.Upgrade4 = Many("upgrade4_", 4, m);
        u.Upgrade5 = Many("upgrade5_", 4, m);
        u.Upgrade6 = Many("upgrade6_", 4, m);
        u.Upgrade7 = Many("upgrade7_", 4, m);
        u.Upgrade8 = Many("upgrade8_", 4, m);
        u.Upgrade9 = Many("upgrade9_", 4, m);
        u.Upgrade10 = Many("upgrade10_", 4, m);
        u.Upgrade11 = Many("upgrade11_", 4, m);
        u.Upgrade12 = Many("upgrade12_", 4, m);
        u.spriteSkill = Make("skill", u.systemUpgradeall).AddComponent<tk2dSprite>();
        u.TexhMeshStarUpgrade = Text("cost", u.systemUpgradeall);
        // Two objects named "description" exist, one under each panel; Session.Find by name
        // returns the first active one.
        u.TexhMeshDES = Text("description", u.systemUpgradeall);
        u.TexhMeshNumberUSD = Text("price", u.systemShopAll);
        u.TexhMeshNumber = Text("number", u.systemShopAll);
        u.TexhMeshDESSHOP = Text("description", u.systemShopAll);
        u.TexhMeshStarAll = Text("starAll", m);
        u.Image = Many("image", 3, u.systemShopAll);
        u.star = Make("star", u.systemShopAll);
        // xich starts hidden.
        u.xich = Make("xich", m, 0, 0, false);
        u._handBow = Make("handBow", m);
    }

    private static void GamePlay(GameObject m)
    {
        // These tags are matched elsewhere; BulletOfEnemy tells Tower from Wall by tag alone.
        Tagged("Main Camera", m, 0, 0, "MainCamera").AddComponent<Camera>();
        GameObject controller = Tagged("GameController", m, 0, 0, "GameController");
        controller.AddComponent<CameraFollow>().tut4 = Make("tutorial4", controller, 0, 0, false);

        GameObject tower = Tagged("Tower", m, -6, -1, "Tower");
        TowerManager t = tower.AddComponent<TowerManager>();
        tower.AddComponent<SkeletonAnimation>();
        tower.AddComponent<Collider2D>();
        tower.AddComponent<MeshRenderer>();
        // Puts the tower on sort layer "Tower", order 1, through SortLayerObject.
        Layer(tower, "Tower", 1);
        t.TexhMeshTowerhealth = Text("health", tower);
        t.systemLose = Make("systemLose", tower, 0, 0, false);
        t.systemEndless = Make("systemEndless", tower, 0, 0, false);
        t.TexhMeshScore = Text("score", t.systemEndless);
        // Five inactive children, star0 to star4.
        t.systemStarEndless = Many("star", 5, t.systemEndless);

        GameObject attack = Make("TowerAttack", m, -5, -1);
        attack.AddComponent<Collider2D>();
        attack.AddComponent<SkeletonAnimation>();
        // The attack button sends OnClickAttackOfTower to its own parent, where AttackOfTower
        // sits.
        attack.AddComponent<AttackOfTower>().attackTower = Button("attackButton", attack, "OnClickAttackOfTower", attack, -1, true);

        GameObject wall = Tagged("Wall", m, -3.5f, -1.5f, "Wall");
        wall.AddComponent<Collider2D>();
        // The health bar is a clipped sprite 1.5 above the wall.
        wall.AddComponent<WallManager>().healthWallClip = Make("bar", wall, 0, 1.5f).AddComponent<tk2dClippedSprite>();

        Tagged("Platform", m, 0, -3, "Platform").AddComponent<Collider2D>();
        Tagged("Iron", m, -4.5f, 1, "Iron").AddComponent<Collider2D>();

        // One fire effect prefab is made before the arrows and shared by all four of them.
        GameObject fire = Prefab("fireEffect");
        fire.AddComponent<ParticleRenderer>();
        Layer(fire, "Effect", 5);
        GameObject player = Make("Player", m, -6, 1.5f);
        PlayerController p = player.AddComponent<PlayerController>();
        p.people = Make("people", player);
        p.people.AddComponent<SkeletonAnimation>();
        p.attackPoint = Make("attackPoint", p.people, 0.8f, 0);
        // The type numbers give TypeOfBullet: 0 normal, 1 fire, 2 poison, 3 ice.
        p.bow = Arrow("Arrow", 0, fire);
        p.bowFire = Arrow("ArrowFire", 1, fire);
        p.bowPoison = Arrow("ArrowPoison", 2, fire);
        p.bowIce = Arrow("ArrowIce", 3, fire);

        // This damage-number prefab, the five fonts and the icon and effect prefabs below are
        // single objects shared by all fourteen enemies.
        GameObject blood = Prefab("damageNumber");
        TextMeshDamage d = blood.AddComponent<TextMeshDamage>();
        d.textMeshBlood = blood.AddComponent<tk2dTextMesh>();
        blood.AddComponent<Rigidbody2D>();
        blood.AddComponent<MeshRenderer>();
        Layer(blood, "Effect", 10);
        tk2dFontData white = new tk2dFontData("white");
        tk2dFontData red = new tk2dFontData("red");
        tk2dFontData violet = new tk2dFontData("violet");
        tk2dFontData blue = new tk2dFontData("blue");
        tk2dFontData green = new tk2dFontData("green");
        GameObject headshot = Prefab("iconHeadshot");
        GameObject birdshot = Prefab("iconBirdshot");
        GameObject ice = Prefab("iceEffect");
        // Missile takes (name, health, damage). For example, arrows must take 150 health off a
        // Lance through hit_dame_bow before it is destroyed, and a Lance that reaches the tower or
        // wall deals 100.
        GameObject lance = Missile("Lance", 150, 100);
        GameObject boss2 = Missile("BulletBoss2", 300, 200);
        GameObject boss3 = Missile("BulletBoss3", 300, 250);
        GameObject boss4 = Missile("BulletBoss4", 400, 250);
        GameObject boss5 = Missile("BulletBoss5", 500, 300);
        // The fourteen prefabs match the fourteen entries of enemyDamage; i is both the type and
        // the damage index, so Enemy9 gets TypeOfEnemy 9 and dameEnemy 200.
        EnemyPrefabs = new GameObject[14];
        for (int i = 0; i < 14; i++)
        {
            GameObject e = Prefab("Enemy" + i);
            e.tag = "Enemy";
            e.AddComponent<SkeletonAnimation>();
            e.AddComponent<Collider2D>();
            Enemy enemy = e.AddComponent<Enemy>();
            enemy.TypeOfEnemy = i;
            enemy.dameEnemy = enemyDamage[i];
            enemy.body = Make("body", e, 0, 0.5f).transform;
            // These two children are made but not stored in any field here.
            Make("attackPoint", e, -1, 0.5f);
            Make("attack", e, -1.2f, 1);
            enemy.systemBlood = blood;
            enemy.WhiteData = white;
            enemy.RedData = red;
            enemy.VioletData = violet;
            enemy.BlueData = blue;
            enemy.GreenData = green;
            enemy.iconHeadshot = headshot;
            enemy.iconBirdshot = birdshot;
            enemy.effofskillIce = ice;
            enemy.Lance = lance;
            enemy.BulletBoss2 = boss2;
            enemy.BulletBoss3 = boss3;
            enemy.BulletBoss4 = boss4;
            enemy.BulletBoss5 = boss5;
            EnemyPrefabs[i] = e;
        }
        // Set after the loop, because Enemy1 and Enemy9 must already exist before Enemy7 can refer
        // to them.
        EnemyPrefabs[7].GetComponent<Enemy>().dog = EnemyPrefabs[1];
        EnemyPrefabs[7].GetComponent<Enemy>().GiantMonster = EnemyPrefabs[9];
    }

    /// <summary>
    /// The normal bow's button, then the fire, poison and ice bows' buttons, locked until the scripts open them.
    /// </summary>
    private static GameObject[] BowButtons(GameObject m)
    {
        // The normal bow button is not returned, so it stays out of BowAll and is always unlocked;
        // only the three returned bows start locked.
        Button("bowNormal", m, "PickBowNormal", m, -1, true);
        return new GameObject[] { Button("bowFire", m, "PickBowFire", m, -1, false), Button("bowPoison", m, "PickBowPoison", m, -1, false), Button("bowIce", m, "PickBowIce", m, -1, false) };
    }

    /// <summary>
    /// Every arrow type gets the same sprite name; they differ only in TypeOfBullet.
    /// </summary>
    private static GameObject Arrow(string name, int type, GameObject fire)
    {
        GameObject a = Prefab(name);
        Projectile p = a.AddComponent<Projectile>();
        p.TypeOfBullet = type;
        p.EffofFire = fire;
        a.AddComponent<Rigidbody2D>();
        a.AddComponent<tk2dSprite>().SetSprite("gongjian_1");
        a.AddComponent<Collider2D>();
        return a;
    }

    private static GameObject Missile(string name, int health, int damage)
    {
        GameObject b = Prefab(name);
        // Tagged Bullet so that other code can tell the missile apart from enemies and arrows.
        b.tag = "Bullet";
        BulletOfEnemy bullet = b.AddComponent<BulletOfEnemy>();
        bullet.health = health;
        bullet.damage = damage;
        b.AddComponent<Rigidbody2D>();
        b.AddComponent<Collider2D>();
        return b;
    }

    private static void Layer(GameObject go, string name, int sort)
    {
        // Records a sort layer name and order on the object through SortLayerObject.
        SortLayerObject s = go.AddComponent<SortLayerObject>();
        s.nameLayer = name;
        s.sort = sort;
    }

    /// <summary>
    /// An object that the scene holds only to copy; it leaves the scene once the screen is laid out.
    /// </summary>
    private static GameObject Prefab(string name)
    {
        // No parent, default position and active; the object is not put under the screen root.
        GameObject go = new GameObject(name);
        prefabs.Add(go);
        return go;
    }

    /// <summary>
    /// A null parent leaves the object at the top level; x and y are local to the parent, so (0.8,
    /// 0) under people lies 0.8 to its right.
    /// </summary>
    private static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent == null ? null : parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Always active, since Make is called with its default active flag.
    /// </summary>
    private static GameObject Tagged(string name, GameObject parent, float x, float y, string tag)
    {
        GameObject go = Make(name, parent, x, y);
        go.tag = tag;
        return go;
    }

    private static GameObject[] Many(string name, int count, GameObject parent)
    {
        // Children are named name + i and all start inactive; for example Many("star", 5, ...)
        // gives star0 to star4.
        GameObject[] all = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            all[i] = Make(name + i, parent, 0, 0, false);
        }
        return all;
    }

    private static tk2dTextMesh Text(string name, GameObject parent)
    {
        // The text object is active at its parent's origin.
        return Make(name, parent).AddComponent<tk2dTextMesh>();
    }

    /// <summary>
    /// A button that sends its click message to the target; a locked one has its collider off and is dimmed.
    /// </summary>
    private static GameObject Button(string name, GameObject parent, string method, GameObject target, int index, bool unlocked)
    {
        // An index below 0 adds no ButtonIndex, so Session.Click finds such a button only when no
        // index is given. A locked button has its Collider disabled and its sprite at alpha 0.3,
        // which Session.Show prints as "locked" and "dimmed".
        GameObject b = Make(name, parent);
        tk2dUIItem item = b.AddComponent<tk2dUIItem>();
        item.sendMessageTarget = target;
        item.SendMessageOnClickMethodName = method;
        b.AddComponent<Collider>().enabled = unlocked;
        b.AddComponent<tk2dSprite>().color = new Color(1, 1, 1, unlocked ? 1 : 0.3f);
        if (index >= 0)
        {
            b.AddComponent<ButtonIndex>().index = index;
        }
        return b;
    }

    #endregion
}

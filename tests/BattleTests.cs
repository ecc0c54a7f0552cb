/*
 * Drives the game screen through Play's command session and checks battle outcomes by reading
 * objects, components, GameManager state and printed lines. Each test sets saved upgrade levels or
 * GameManager fields before loading GamePlay with Scene. Enemies come from Spawn by type and x
 * position and arrows from Shoot. Hits, animation events, waits and frames are commands run in
 * order, and several tests run a frame before an attack event. Expected health values are written
 * as arithmetic on starting figures.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// What the battle does: shooting, arrow hits, enemies, missiles, the tower, the wall, the tower's attack and
/// the damage numbers.
/// </summary>
public class BattleTests : Play
{
    /// <summary>
    /// Pixel (672, 224) is world (3, -1.5) for the game screen's camera.
    /// </summary>
    private const string Aim = "672 224";

    /// <summary>
    /// Presses and releases at Aim, then returns every object that has a Projectile, arrows from
    /// earlier shots in the same test included; callers pick one with [0] or Last().
    /// </summary>
    private GameObject[] Shoot()
    {
        Run("press " + Aim, "release " + Aim);
        return Engine.Objects.Where(o => o.GetComponent<Projectile>() != null).ToArray();
    }

    /// <summary>
    /// Reads the tower's current health from the GameManager singleton.
    /// </summary>
    private static int Health()
    {
        return GameManager.GetInstance().healthTower;
    }

    /// <summary>
    /// Each row gives the multishot upgrade, the bow, the arrow's clone name and the arrow count:
    /// levels 0, 1 and 3 give 1, 2 and 3 arrows here.
    /// </summary>
    [Theory]
    [InlineData(0, 1, "Arrow(Clone)", 1)]
    [InlineData(1, 3, "ArrowPoison(Clone)", 2)]
    [InlineData(3, 2, "ArrowFire(Clone)", 3)]
    public void ShootsOneTwoOrThreeArrowsOfTheChosenBowTowardThePointer(int multishot, int bow, string arrow, int count)
    {
        VariableSave.upgradePlayer3 = multishot;
        GameManager.GetInstance().SelectBow = bow;
        Scene("GamePlay");
        // While the button is only held, the hero must already be in its attack animation and no
        // arrow may exist; arrows and their sound come on release.
        Run("press " + Aim, "drag 600 300");
        Assert.Equal("attack", Obj("people").GetComponent<SkeletonAnimation>().AnimationName);
        Assert.Empty(All(arrow));
        Assert.Contains("[sound] arrow", Run("release " + Aim));
        GameObject[] arrows = All(arrow);
        Assert.Equal(count, arrows.Length);
        // Each arrow's angle is its velocity direction minus the direction from the arrow to the
        // aim point, rounded to whole degrees; sorted, they must equal the first count of 0, 15,
        // -15, so two arrows give 0 and 15 and three give -15, 0 and 15.
        float[] offsets = arrows.Select(a =>
        {
            Vector2 v = a.GetComponent<Rigidbody2D>().velocity;
            // The Camera stub gives (3, -1.5) for Aim with size 5 and a camera at x = y = 0:
            // halfWidth is 5 * 960 / 640 = 7.5, so x = (672 / 960 * 2 - 1) * 7.5 = 0.4 * 7.5 = 3
            // and y = (224 / 640 * 2 - 1) * 5 = -0.3 * 5 = -1.5.
            Vector3 to = new Vector3(3, -1.5f, 0) - a.transform.position;
            return (float)Math.Round((Mathf.Atan2(v.y, v.x) - Mathf.Atan2(to.y, to.x)) * Mathf.Rad2Deg);
        }).OrderBy(d => d).ToArray();
        Assert.Equal(new float[] { 0, 15, -15 }.Take(count).OrderBy(d => d), offsets);
        // Speed must equal 600 * fixedDeltaTime = 12 to 3 decimals, which is what the stub's
        // AddForce gives for a force of 600 on mass 1; the Vector2 becomes a Vector3 with z = 0
        // for Distance.
        Assert.Equal(600 * Time.fixedDeltaTime, Vector3.Distance(arrows[0].GetComponent<Rigidbody2D>().velocity, Vector3.zero), 3);
    }

    [Fact]
    public void ArrowDamageFollowsHeroUpgradesAndStageBandAndTheArrowSticks()
    {
        VariableSave.key_HeroGirl = 1;
        VariableSave.upgradePlayer1 = 2;
        GameManager.GetInstance().stage = 15;
        Scene("GamePlay");
        Enemy enemy = Spawn(12, 3);
        GameObject arrow = Shoot()[0];
        // The wait lets the arrow fly before the hit command names the arrow and the enemy by
        // instance id.
        Run("wait 0.3", "hit " + arrow.GetInstanceID() + " " + enemy.gameObject.GetInstanceID());
        // With the hero, hero upgrade level 2 and stage 15, the type 12 enemy must hold 3500 * 2.5
        // - 140 = 8610 after one arrow.
        Assert.Equal(3500 * 2.5f - 140, enemy.healthMax);
        // After a hit the arrow is frozen: kinematic, so the stub no longer moves it by its
        // velocity, collider off, the hit sprite shown, and parented to the enemy's body.
        Assert.True(arrow.GetComponent<Rigidbody2D>().isKinematic);
        Assert.False(arrow.GetComponent<Collider2D>().enabled);
        Assert.Equal("gongjian_2", arrow.GetComponent<tk2dSprite>().spriteName);
        Assert.Same(enemy.body, arrow.transform.parent);
        // The offset from the enemy is taken now and must keep its x over 30 frames, so the stuck
        // arrow moves with the enemy.
        Vector3 stuck = arrow.transform.position - enemy.transform.position;
        Run("frame 30");
        Assert.Equal(stuck.x, (arrow.transform.position - enemy.transform.position).x, 3);
    }

    [Fact]
    public void FirePoisonAndIceArrowsStartTheirEffects()
    {
        VariableSave.upgradeBow1 = VariableSave.upgradeBow2 = VariableSave.upgradeBow3 = 1;
        Scene("GamePlay");
        // One scene serves all three bows; each pass spawns a fresh enemy and shoots with the
        // newly chosen bow.
        foreach (int bow in new[] { 2, 3, 4 })
        {
            GameManager.GetInstance().SelectBow = bow;
            Enemy enemy = Spawn(12, 3);
            Run("hit " + Shoot().Last().GetInstanceID() + " " + enemy.gameObject.GetInstanceID(), "frame");
            Spine.Skeleton s = enemy.GetComponent<SkeletonAnimation>().skeleton;
            // Skeleton tint per bow: bow 2 expects r 1 and g 0, bow 3 r 0 and g 1, bow 4 r 0 and g
            // 0.8.
            Assert.Equal(bow == 2 ? 1 : 0, s.r);
            Assert.Equal(bow == 2 ? 0 : (bow == 3 ? 1 : 0.8f), s.g);
            // Health is 3500 - 75 less a bow-specific extra: 3225 for bow 2, 3245 for bow 3 and
            // 3425 for bow 4.
            Assert.Equal(3500 - 75 - (bow == 2 ? 100 : (bow == 3 ? 80 : 0)), enemy.healthMax);
        }
    }

    [Fact]
    public void EnemyHealthByTypeAndStageWalksAndAttacksTheTowerOnItsAttackEvent()
    {
        GameManager.GetInstance().stage = 5;
        Scene("GamePlay");
        // At stage 5 a type 3 enemy starts at 700 * 1.4 = 980.
        Assert.Equal(700 * 1.4f, Spawn(3, 8).healthMax);
        Enemy walker = Spawn(0, 3);
        Run("frame 60");
        // Sixty frames take the walker from x = 3 to 2.2, checked to 2 decimals.
        Assert.Equal(3 - 0.8f, walker.transform.position.x, 2);
        Assert.Equal("walk", walker.GetComponent<SkeletonAnimation>().AnimationName);

        // At x = -4.8 the enemy is attacking after its first frame and has not moved; its attack
        // event then takes 50 from the tower's 1000.
        Enemy near = Spawn(0, -4.8f);
        Run("frame");
        Assert.Equal("attack", near.GetComponent<SkeletonAnimation>().AnimationName);
        Assert.Equal(-4.8f, near.transform.position.x, 3);
        Run("event " + near.gameObject.GetInstanceID() + " attack");
        Assert.Equal(1000 - 50, Health());
    }

    [Fact]
    public void EnemyAttacksTheWallWhichReflectsDamageByLevel()
    {
        VariableSave.key_Wall = 1;
        Scene("GamePlay");
        Enemy enemy = Spawn(0, -2.3f);
        // With wall level 1, an enemy at -2.3 hits the wall: the bar's clip moves by -50 / 2000 =
        // -0.025, the enemy loses 100 of its 450, and the tower keeps 1000.
        Run("frame", "event " + enemy.gameObject.GetInstanceID() + " attack");
        Assert.Equal(-50f / 2000, Obj("bar").GetComponent<tk2dClippedSprite>().ClipRect.x, 4);
        Assert.Equal(450 - 100, enemy.healthMax);
        Assert.Equal(1000, Health());
    }

    [Fact]
    public void EnemyDiesAndScoresInEndlessModeAndMovesTheTutorialOn()
    {
        VariableSave.key_tower = 4;
        VariableSave.index = 3;
        GameManager.GetInstance().stage = 51;
        Scene("GamePlay");
        Enemy enemy = Spawn(0, 3);
        Run("hit TowerAttack " + enemy.gameObject.GetInstanceID());
        // The first tower attack takes 1200 of 2250, leaving 1050 and no score; the second kills
        // the enemy, plays its death sound and adds 5 points once a frame runs.
        Assert.Equal(2250 - 1200, enemy.healthMax);
        Assert.Equal(0, GameManager.GetInstance().Score);
        Assert.Contains("[sound] enemy1Die", Run("hit TowerAttack " + enemy.gameObject.GetInstanceID(), "frame"));
        Assert.Equal(5, GameManager.GetInstance().Score);
        Assert.Equal("die", enemy.GetComponent<SkeletonAnimation>().AnimationName);
        Assert.DoesNotContain(enemy.gameObject, GameManager.GetInstance().AllEnemy);
        // The kill moves the tutorial index from 3 to 4 and shows tutorial4.
        Assert.Equal(4, VariableSave.index);
        Assert.True(Obj("tutorial4").activeSelf);
        // After 0.8 s the enemy is destroyed, so it compares equal to null.
        Run("wait 0.8");
        Assert.True(enemy == null);
    }

    [Fact]
    public void MissileIsShotDownByArrowsAndHurtsTheTowerItTouches()
    {
        VariableSave.key_HeroGirl = 1;
        Scene("GamePlay");
        Enemy boss = Spawn(6, -2.5f);
        // The boss at x = -2.5 attacks after a frame; its attack event fires a Lance whose x
        // velocity is -5 after the next frame.
        Run("frame", "event " + boss.gameObject.GetInstanceID() + " attack", "frame");
        GameObject lance = Obj("Lance(Clone)");
        Assert.Equal(-5, lance.GetComponent<Rigidbody2D>().velocity.x, 3);
        // An arrow hit removes the lance; a second lance hitting the Tower takes 100 of 1000 and
        // is gone afterwards too.
        Run("hit " + Shoot()[0].GetInstanceID() + " " + lance.GetInstanceID(), "frame");
        Assert.True(lance == null);

        Run("event " + boss.gameObject.GetInstanceID() + " attack", "hit Lance(Clone) Tower", "frame");
        Assert.Equal(1000 - 100, Health());
        Assert.Empty(All("Lance(Clone)"));
    }

    [Fact]
    public void TowerHealthByLevelAndALossShowsTheLossScreenThenAnAd()
    {
        VariableSave.key_tower = 2;
        Scene("GamePlay");
        Assert.Equal("2000", Text("health"));
        Enemy enemy = Spawn(2, -4.6f);
        // Damage is raised to 1000 so two attack events empty the 2000 tower: the first leaves
        // 1000 and no loss screen, the second reaches 0.
        enemy.dameEnemy = 1000;
        Run("frame", "event " + enemy.gameObject.GetInstanceID() + " attack");
        Assert.False(Obj("systemLose").activeSelf);
        string lost = Run("event " + enemy.gameObject.GetInstanceID() + " attack", "frame");
        Assert.Contains("[sound] lose", lost);
        Assert.True(Obj("systemLose").activeSelf);
        Assert.Equal(0, Health());
        // Within the 1.6 s wait after the loss, an ad and a leaderboard submit are printed, the
        // tower plays its loss animation, the loss count becomes 1 and timeScale is 0.
        string later = Run("wait 1.6");
        Assert.Contains("[ad] interstitial", later);
        Assert.Contains("[leaderboard] submit", later);
        Assert.Equal("bi thua", Obj("Tower").GetComponent<SkeletonAnimation>().AnimationName);
        Assert.Equal(1, GameManager.GetInstance().intCountGame);
        Assert.Equal(0, Time.timeScale);
        // A further attack after the loss leaves health at 0, not below.
        Run("event " + enemy.gameObject.GetInstanceID() + " attack");
        Assert.Equal(0, Health());
    }

    [Fact]
    public void EveryThirdLossWithoutARatingPromptsToRate()
    {
        // Starting from two counted losses and Rate 0, a direct 1000 damage call on the level 0
        // tower, which has 1000 health, ends the game; after 1.6 s a rating prompt replaces the ad
        // and the count goes back to 0.
        GameManager.GetInstance().intCountGame = 2;
        Scene("GamePlay");
        Obj("Tower").GetComponent<TowerManager>().get_dameEnemy(1000);
        string later = Run("wait 1.6");
        Assert.Contains("[rate]", later);
        Assert.DoesNotContain("[ad] interstitial", later);
        Assert.Equal(0, GameManager.GetInstance().intCountGame);
    }

    [Fact]
    public void WallHealthByLevelShrinksItsBarAndBreaksAtZero()
    {
        VariableSave.key_Wall = 2;
        GameManager.GetInstance().stage = 50;
        Scene("GamePlay");
        Enemy enemy = Spawn(5, -2);
        Run("frame");
        for (int i = 0; i < 23; i++)
        {
            Run("event " + enemy.gameObject.GetInstanceID() + " attack");
        }
        Run("frame");
        // Twenty-three attacks move the clip to -23 * 130 / 3000, about -0.9967, while the wall
        // takes 23 * 150 = 3450 from the enemy's 1100 * 25 = 27500, leaving 24050.
        Assert.Equal(-23 * 130f / 3000, Obj("bar").GetComponent<tk2dClippedSprite>().ClipRect.x, 4);
        Assert.Equal(1100 * 25 - 23 * 150, enemy.healthMax);
        // A 24th attack brings the total to 24 * 130 = 3120, past 3000, and no object tagged Wall
        // remains after the frame.
        Run("event " + enemy.gameObject.GetInstanceID() + " attack", "frame");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Wall"));
    }

    [Fact]
    public void TowerAttackDealsDamageByLevelAndIsUsedByItsButton()
    {
        VariableSave.key_tower = 3;
        Scene("GamePlay");
        Enemy enemy = Spawn(12, 3);
        // Tower level 3 deals 800, leaving 2700 of a type 12 enemy's 3500.
        Run("hit TowerAttack " + enemy.gameObject.GetInstanceID());
        Assert.Equal(3500 - 800, enemy.healthMax);
        // The button starts the TowerAttack animation and hides attackButton; 1.6 s later the
        // tower is back in its dung im animation.
        Run("click OnClickAttackOfTower");
        Assert.Equal("attack", Obj("TowerAttack").GetComponent<SkeletonAnimation>().AnimationName);
        Assert.False(Obj("attackButton").activeSelf);
        Run("wait 1.6");
        Assert.Equal("dung im", Obj("TowerAttack").GetComponent<SkeletonAnimation>().AnimationName);
    }

    [Fact]
    public void DamageNumberShowsItsValueInItsFontOnItsSortLayerAndGoesAfterASecond()
    {
        VariableSave.key_tower = 1;
        Scene("GamePlay");
        Assert.Equal("Tower", Obj("Tower").GetComponent<Renderer>().sortingLayerName);
        Enemy enemy = Spawn(12, 3);
        Run("hit TowerAttack " + enemy.gameObject.GetInstanceID(), "frame");
        GameObject number = Obj("damageNumber(Clone)");
        // Tower level 1 deals 300, which the damageNumber clone shows in the white font on the
        // Effect layer at order 10.
        Assert.Equal("300", number.GetComponent<tk2dTextMesh>().text);
        Assert.Equal("white", number.GetComponent<tk2dTextMesh>().font.name);
        Assert.Equal("Effect", number.GetComponent<MeshRenderer>().sortingLayerName);
        Assert.Equal(10, number.GetComponent<MeshRenderer>().sortingOrder);
        // The number still exists at 0.9 s and is gone by 1.1 s.
        Run("wait 0.9");
        Assert.False(number == null);
        Run("wait 0.2");
        Assert.True(number == null);
    }
}

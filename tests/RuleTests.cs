/*
 * Tests for the battle rules, built on the Play base class: each test sets saved upgrade levels or
 * the stage, loads the GamePlay scene, spawns enemies, drives hits, frames and waits through Run,
 * and checks health, score and stars against worked numbers. Random seeds are fixed before
 * chance-based hits so that the counts in the asserted ranges repeat from run to run. Numbers
 * reads back the damage shown on screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the battle rests on.
/// </summary>
public class RuleTests : Play
{
    private static int[] Numbers()
    {
        // Collects the value of every damage-number clone in the order Engine.Objects lists them,
        // so earlier hits in a test stay at the front.
        return Engine.Objects.Where(o => o.name == "damageNumber(Clone)").Select(o => o.GetComponent<TextMeshDamage>().Blood).ToArray();
    }

    [Fact]
    public void HeadZoneDoublesDamageAndTriplesItByTheHeadshotChance()
    {
        VariableSave.upgradePlayer2 = 4;
        GameManager.GetInstance().stage = 50;
        Scene("GamePlay");
        Enemy enemy = Spawn(0, 3);
        Run("frame");
        // A hit at the default position shows exactly 10, which sets the baseline before the
        // head-zone hits.
        enemy.hit_damage_Bow(10);
        Assert.Equal(new[] { 10 }, Numbers());
        Random.InitState(3);
        // Moving the bow position to x -0.5 puts the following 200 hits in the head zone. Each one
        // must show 20 or 30.
        enemy.BowPosition = new Vector3(-0.5f, 0, 0);
        for (int i = 0; i < 200; i++)
        {
            enemy.hit_damage_Bow(10);
        }
        int[] head = Numbers().Skip(1).ToArray();
        Assert.All(head, n => Assert.True(n == 20 || n == 30));
        // With seed 3, between 15 and 45 of the 200 head hits must show the tripled value.
        Assert.InRange(head.Count(n => n == 30), 15, 45);
        // The enemy starts at 450 * 25 = 11250 health at stage 50 and loses exactly the shown
        // amounts. That is 10 for the first hit plus every head hit.
        Assert.Equal(450 * 25 - head.Sum() - 10, enemy.healthMax);
    }

    [Fact]
    public void PoisonStacksByItsEffectLevelUpToItsCap()
    {
        VariableSave.upgradeBow2 = 1;
        VariableSave.upgradeEffBow2 = 3;
        Scene("GamePlay");
        Enemy enemy = Spawn(12, 3);
        Run("frame");
        for (int i = 0; i < 5; i++)
        {
            enemy.hit_damage_Bow_Poison();
        }
        Run("frame");
        // After one frame the expected health is 3500 - 180 - 3 * 36 = 3212. The integer 180 * 20
        // / 100 gives 36, and only three of the five hits add that term at effect level 3.
        Assert.Equal(3500 - (80 + 100) - 3 * (180 * 20 / 100), enemy.healthMax);
        Run("wait 3.1");
        // By 3.1 seconds every one of the five hits has cost 288, so health is 3500 - 1440 = 2060.
        // The skeleton's red channel is back at 1.
        Assert.Equal(3500 - 5 * 288, enemy.healthMax);
        Assert.Equal(1, enemy.GetComponent<SkeletonAnimation>().skeleton.r);
    }

    [Fact]
    public void IceHitsFreezeOneInFiveThenDealTheFreezeDamage()
    {
        VariableSave.upgradeBow3 = 1;
        VariableSave.upgradeEffBow3 = 2;
        Scene("GamePlay");
        // Three hundred enemies give enough tries for the freeze chance. With seed 11, a
        // one-in-five rate lands near 60, inside the asserted 45 to 75.
        Enemy[] enemies = Enumerable.Range(0, 300).Select(i => Spawn(12, 8)).ToArray();
        Run("frame");
        Random.InitState(11);
        foreach (Enemy e in enemies)
        {
            e.hit_damage_Bow_Ice();
        }
        // A frozen enemy is recognised by its animation time scale being 0.
        Enemy[] frozen = enemies.Where(e => e.GetComponent<SkeletonAnimation>().state.TimeScale == 0).ToArray();
        Assert.InRange(frozen.Length, 45, 75);
        float x = frozen[0].transform.position.x;
        Run("wait 3.9");
        // Through 3.9 seconds a frozen enemy neither moves nor loses health.
        Assert.Equal(x, frozen[0].transform.position.x);
        Assert.Equal(3500, frozen[0].healthMax);
        Run("wait 0.2");
        // By 4.1 seconds each frozen enemy has taken the freeze damage, 3500 - 2000 = 1500, and
        // its animation runs again at time scale 1.
        Assert.All(frozen, e => Assert.Equal(3500 - 2000, e.healthMax));
        Assert.Equal(1, frozen[0].GetComponent<SkeletonAnimation>().state.TimeScale);
    }

    [Fact]
    public void FireExplosionKillScoresInEndlessMode()
    {
        VariableSave.upgradeBow1 = 1;
        VariableSave.upgradeEffBow1 = 1;
        GameManager.GetInstance().stage = 51;
        GameManager.GetInstance().SelectBow = 2;
        Scene("GamePlay");
        Enemy hit = Spawn(0, 3);
        Enemy near = Spawn(1, 3);
        near.healthMax = 50;
        Run("press 672 224", "release 672 224");
        GameObject arrow = Obj("ArrowFire(Clone)");
        // Both enemies are placed on the fire arrow, so the explosion reaches the second enemy,
        // whose 50 health it must remove.
        hit.transform.position = near.transform.position = arrow.transform.position;
        Assert.Contains("[sound] enemy1Die", Run("hit " + arrow.GetInstanceID() + " " + hit.gameObject.GetInstanceID()));
        Assert.Equal(10, GameManager.GetInstance().Score);
        // The struck enemy loses 75 plus 100, ending at 2250 - 175 = 2075, and the kill of the
        // other adds 10 to the score.
        Assert.Equal(2250 - 75 - 100, hit.healthMax);
    }

    [Theory]
    [InlineData(10, 75, 0.8f)]
    [InlineData(11, 37, 0.8f)]
    [InlineData(35, 37, 1.44f)]
    [InlineData(41, 75, 0.8f)]
    public void StageBandsSetArrowDamageAndWalkingSpeed(int stage, int damage, float speed)
    {
        GameManager.GetInstance().stage = stage;
        Scene("GamePlay");
        Enemy target = Spawn(12, 3);
        Enemy walker = Spawn(0, 5);
        float health = target.healthMax;
        Run("press 672 224", "release 672 224");
        // The arrow hit is followed by 58 frames, over which the walker's movement is measured.
        Run("hit " + Obj("Arrow(Clone)").GetInstanceID() + " " + target.gameObject.GetInstanceID(), "frame 58");
        Assert.Equal(health - damage, target.healthMax);
        // The walker starts at x 5 and must end at 5 minus the band's speed, compared to two
        // decimal places.
        Assert.Equal(5 - speed, walker.transform.position.x, 2);
    }

    /// <summary>
    /// The score bands: up to 500 earns no star, 501 earns one, and 1000, 2500, 4000 and 8000 earn
    /// two to five.
    /// </summary>
    [Theory]
    [InlineData(500, 0)]
    [InlineData(501, 1)]
    [InlineData(1000, 2)]
    [InlineData(2500, 3)]
    [InlineData(4000, 4)]
    [InlineData(8000, 5)]
    public void EndlessLossGivesStarsByScore(int score, int stars)
    {
        VariableSave.key_Star_All = 10;
        GameManager.GetInstance().stage = 51;
        Scene("GamePlay");
        GameManager.GetInstance().Score = score;
        // Dealing 1000 damage to the tower ends the endless run and opens the endless result panel
        // instead of the lose panel.
        Obj("Tower").GetComponent<TowerManager>().get_dameEnemy(1000);
        Assert.True(Obj("systemEndless").activeSelf);
        Assert.Equal(score.ToString(), Text("score"));
        Assert.Equal(10 + stars, VariableSave.key_Star_All);
        Assert.Equal(stars, Enumerable.Range(0, 5).Count(i => Obj("star" + i).activeSelf));
        Assert.False(Obj("systemLose").activeSelf);
    }

    [Fact]
    public void ANewStageStartsWithNoScoreAndNoEnemiesOfTheLast()
    {
        GameManager.GetInstance().stage = 51;
        Scene("GamePlay");
        Spawn(0, 3);
        GameManager.GetInstance().Score = 500;
        // Going to CheckPoint and pressing start must clear the 500 score and the spawned enemy.
        Run("scene CheckPoint", "click Onclickstart");
        Assert.Equal(0, GameManager.GetInstance().Score);
        Assert.Empty(GameManager.GetInstance().AllEnemy);
    }

    [Fact]
    public void LossLogicRunsOnce()
    {
        VariableSave.key_Star_All = 10;
        GameManager.GetInstance().stage = 51;
        Scene("GamePlay");
        GameManager.GetInstance().Score = 3000;
        TowerManager tower = Obj("Tower").GetComponent<TowerManager>();
        // The first 1000 damage ends the game. The 300 damage before the wait and the 300 after it
        // must not run the loss again.
        tower.get_dameEnemy(1000);
        tower.get_dameEnemy(300);
        string printed = Run("wait 0.3");
        tower.get_dameEnemy(300);
        // A score of 3000 falls in the three-star band, so the stars grow from 10 to 13 only once.
        // The interstitial appears exactly once in the output of the 0.3-second wait.
        Assert.Equal(13, VariableSave.key_Star_All);
        Assert.Single(printed.Split('\n'), l => l.Contains("[ad] interstitial"));
    }
}

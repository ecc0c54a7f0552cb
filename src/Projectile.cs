/*
 * Drives a fired arrow. Start reads the saved upgrade levels and the hero choice and folds them
 * into a single damage value. While the arrow flies, Update keeps the sprite pointed along its
 * Rigidbody2D velocity. OnTriggerEnter2D sticks the arrow into whatever it hits and passes the
 * damage on, with TypeOfBullet choosing which extra effect an enemy hit adds. Any hit sets
 * checkBow, which stops the rotation in Update; the arrow destroys itself 3 seconds after Start
 * whether or not it hits anything.
 */
#region Using Directives

using UnityEngine;

#endregion

public class Projectile : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// Prefab spawned at the hit point by fire arrows when upgradeEffBow1 is above 0; each copy is
    /// destroyed after 1.2 seconds.
    /// </summary>
    public GameObject EffofFire;
    public Vector3 target1;
    /// <summary>
    /// False while flying; set true on any Enemy, Platform or Bullet hit, so the arrow keeps the
    /// rotation it had at impact.
    /// </summary>
    private bool checkBow;
    /// <summary>
    /// Selects the branch in OnTriggerEnter2D: 0 normal, 1 fire, 2 poison, 3 ice. Any other value
    /// makes every trigger do nothing.
    /// </summary>
    public int TypeOfBullet;
    /// <summary>
    /// Fire-effect upgrade level from VariableSave; 0 skips the splash, and 1 to 4 set EffFireBow
    /// in Start.
    /// </summary>
    private int upgradeEffBow1;
    /// <summary>
    /// Damage sent to an enemy or enemy bullet on each hit, computed once in Start from hero,
    /// upgrades and stage.
    /// </summary>
    private int damageBow;
    /// <summary>
    /// Passed to EffOfFire_Enemy for each enemy near a fire hit; stays 0 when upgradeEffBow1 is
    /// outside 1 to 4 and no stage band sets it.
    /// </summary>
    private int EffFireBow;
    private int EffIceBow;
    private int Bow_Ice;
    private int Time_Ice;
    private int upgradePlayer1; // upgrade damage
    /// <summary>
    /// Level 0 to 4 that picks the upgradedame2 multiplier.
    /// </summary>
    private int upgradePlayer3;
    /// <summary>
    /// Multiplier from upgradePlayer1, 1.0 to 2.0; a level outside 0 to 4 leaves it at 0, which
    /// makes the final damage 0.
    /// </summary>
    private float upgradedame1;
    private float upgradedame2;
    private int key_stage;

    #endregion

    #region Methods

    private void Start()
    {
        checkBow = false;
        // Scheduled first, so the arrow is removed 3 seconds after spawning whether it misses or
        // is stuck in a target.
        Destroy(gameObject, 3f);
        key_stage = VariableSave.key_stage;
        upgradeEffBow1 = VariableSave.upgradeEffBow1;
        upgradePlayer1 = VariableSave.upgradePlayer1;
        upgradePlayer3 = VariableSave.upgradePlayer3;


        //// increase damage with any hero

        switch (GameManager.GetInstance().key_Hero)
        {
            // Base damage comes from the selected hero: 0 gives 200, 1 gives 75, and any other
            // value leaves the field at 0.
            case 0:
                damageBow = 200;
                break;
            case 1:
                damageBow = 75;
                break;
        }


        //// increase dame with any level effect fire

        switch (upgradeEffBow1)
        {
            // Levels 1 to 4 map to 100, 150, 250 and 400; level 0 keeps EffFireBow at 0, which
            // goes with the upgradeEffBow1 > 0 checks that skip the splash.
            case 1:
                EffFireBow = 100;
                break;
            case 2:
                EffFireBow = 150;
                break;
            case 3:
                EffFireBow = 250;
                break;
            case 4:
                EffFireBow = 400;
                break;
        }


        //// increase damage with upgrade

        switch (upgradePlayer1)
        {
            case 0:
                upgradedame1 = 1;
                break;
            case 1:
                upgradedame1 = 1.2f;
                break;
            case 2:
                upgradedame1 = 1.4f;
                break;
            case 3:
                upgradedame1 = 1.65f;
                break;
            case 4:
                upgradedame1 = 2f;
                break;
        }


        // Second multiplier, from upgradePlayer3, applied after upgradedame1 in the product below.
        switch (upgradePlayer3)
        {
            case 0:
                upgradedame2 = 1f;
                break;
            case 1:
                upgradedame2 = 0.5f;
                break;
            case 2:
                upgradedame2 = 0.65f;
                break;
            case 3:
                upgradedame2 = 0.75f;
                break;
            case 4:
                upgradedame2 = 1f;
                break;
        }

        // The cast drops the fraction. For example, hero 1 with upgradePlayer1 = 3 and
        // upgradePlayer3 = 0 gives 75 × 1.65 × 1 = 123.75, stored as 123.
        damageBow = (int)(damageBow * upgradedame1 * upgradedame2);

        //// dame and effect from 11 to 40 stage


        if (GameManager.GetInstance().stage > 10 && GameManager.GetInstance().stage <= 20)
        {
            // Stages 11 to 40 halve the damage with integer division, so 123 becomes 61; stage 40
            // and below uses the values computed above unchanged.
            damageBow = (damageBow*50)/100;
        }
        else if (GameManager.GetInstance().stage > 20 && GameManager.GetInstance().stage <= 30)
        {
            damageBow = (damageBow * 50) / 100;
            // From stage 21 to 40 the fire effect is fixed at 100 whatever upgradeEffBow1 is;
            // above stage 40 no band applies.
            EffFireBow = 100;
        }
        else if (GameManager.GetInstance().stage > 30 && GameManager.GetInstance().stage <= 40)
        {
            damageBow = (damageBow * 50) / 100;
            EffFireBow = 100;
        }
    }

    private void Update()
    {
        // Once checkBow is set, the rotation is no longer updated and stays as it was at impact.
        if (!checkBow)
        {
            Vector3 posBow = GetComponent<Rigidbody2D>().velocity;
            // Turns the sprite to point along its flight path.
            float angle = Mathf.Atan2(posBow.y, posBow.x) * Mathf.Rad2Deg;
            // Atan2(y, x) gives the heading about the Z axis; a velocity of (1, 1) gives 45
            // degrees.
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
    }

    private void OnTriggerEnter2D(Collider2D target)
    {
        switch (TypeOfBullet)
        {
            case 0:
                //// normal arrow

                if (target.gameObject.tag == "Enemy")
                {
                    // Hit sequence: freeze physics, switch to the "gongjian_2" sprite, disable the
                    // collider so the arrow cannot trigger again, then parent it to the enemy's
                    // body so it moves with it.
                    checkBow = true;
                    gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                    gameObject.GetComponent<tk2dSprite>().SetSprite("gongjian_2");
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    transform.parent = target.transform.GetComponent<Enemy>().body;
                    // Set after reparenting, so BowPosition holds the arrow's position in the
                    // body's local space.
                    target.GetComponent<Enemy>().BowPosition = transform.localPosition;
                    // Damage is applied only after the arrow is attached, and the hit sound plays
                    // last.
                    target.gameObject.GetComponent<Enemy>().hit_damage_Bow(damageBow);
                    Audio.Instance.PlayHitArrowEnemy();
                }
                else if (target.gameObject.tag == "Platform")
                {
                    // Platform hits only stop the arrow in place, with no damage and no change of
                    // parent.
                    checkBow = true;
                    gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                    gameObject.GetComponent<tk2dSprite>().SetSprite("gongjian_2");
                    gameObject.GetComponent<Collider2D>().enabled = false;
                }
                else if (target.gameObject.tag == "Bullet")
                {
                    checkBow = true;
                    gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                    gameObject.GetComponent<tk2dSprite>().SetSprite("gongjian_2");
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    // An arrow that hits an enemy bullet rides along with it and damages it
                    // through hit_dame_bow.
                    transform.parent = target.transform;
                    target.gameObject.GetComponent<BulletOfEnemy>().hit_dame_bow(damageBow);
                }
                break;

            case 1:

                //// fire arrow

                if (target.gameObject.tag == "Enemy")
                {
                    checkBow = true;
                    gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                    gameObject.GetComponent<tk2dSprite>().SetSprite("gongjian_2");
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    transform.parent = target.transform.GetComponent<Enemy>().body;
                    target.GetComponent<Enemy>().BowPosition = transform.localPosition;
                    target.gameObject.GetComponent<Enemy>().hit_damage_Bow(damageBow);
                    // Fire hits apply the fire effect after the normal damage, then set the enemy
                    // skeleton's colour to r 1, g 0, b 0.
                    target.gameObject.GetComponent<Enemy>().hit_damage_Bow_Fire();
                    target.gameObject.GetComponent<SkeletonAnimation>().skeleton.r = 1f;
                    target.gameObject.GetComponent<SkeletonAnimation>().skeleton.g = 0;
                    target.gameObject.GetComponent<SkeletonAnimation>().skeleton.b = 0;
                    // The effect prefab and the area damage happen only with a fire upgrade; both
                    // use the arrow's position at impact.
                    if (upgradeEffBow1 > 0)
                    {
                        GameObject eff = Instantiate(EffofFire, transform.position, Quaternion.identity) as GameObject;
                        Destroy(eff, 1.2f);
                        effOfFire();
                    }
                    Audio.Instance.PlayHitArrowEnemy();
                }
                else if (target.gameObject.tag == "Platform")
                {
                    checkBow = true;
                    // With a fire upgrade, a Platform hit spawns the effect, schedules this arrow
                    // for destruction at the end of the frame and applies the area damage; the
                    // lines after the block still run this frame.
                    if (upgradeEffBow1 > 0)
                    {
                        GameObject particleFire = Instantiate(EffofFire, transform.position, Quaternion.identity) as GameObject;
                        Destroy(particleFire, 1.2f);
                        Destroy(gameObject);
                        effOfFire();
                    }
                    gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                    gameObject.GetComponent<tk2dSprite>().SetSprite("gongjian_2");
                    gameObject.GetComponent<Collider2D>().enabled = false;
                }
                else if (target.gameObject.tag == "Bullet")
                {
                    checkBow = true;
                    gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                    gameObject.GetComponent<tk2dSprite>().SetSprite("gongjian_2");
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    transform.parent = target.transform;
                    target.gameObject.GetComponent<BulletOfEnemy>().hit_dame_bow(damageBow);
                }
                break;

            case 2:

                //// poison arrow

                if (target.gameObject.tag == "Enemy")
                {
                    checkBow = true;
                    gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                    gameObject.GetComponent<tk2dSprite>().SetSprite("gongjian_2");
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    transform.parent = target.transform.GetComponent<Enemy>().body;
                    target.GetComponent<Enemy>().BowPosition = transform.localPosition;
                    target.gameObject.GetComponent<Enemy>().hit_damage_Bow(damageBow);
                    // Poison arrows call hit_damage_Bow_Poison after the normal damage.
                    target.gameObject.GetComponent<Enemy>().hit_damage_Bow_Poison();
                    Audio.Instance.PlayHitArrowEnemy();
                }
                else if (target.gameObject.tag == "Platform")
                {
                    checkBow = true;
                    gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                    gameObject.GetComponent<tk2dSprite>().SetSprite("gongjian_2");
                    gameObject.GetComponent<Collider2D>().enabled = false;
                }
                else if (target.gameObject.tag == "Bullet")
                {
                    checkBow = true;
                    gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                    gameObject.GetComponent<tk2dSprite>().SetSprite("gongjian_2");
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    transform.parent = target.transform;
                    target.gameObject.GetComponent<BulletOfEnemy>().hit_dame_bow(damageBow);
                }
                break;

            case 3:

                //// ice arrow

                if (target.gameObject.tag == "Enemy")
                {
                    checkBow = true;
                    gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                    gameObject.GetComponent<tk2dSprite>().SetSprite("gongjian_2");
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    transform.parent = target.transform.GetComponent<Enemy>().body;
                    target.GetComponent<Enemy>().BowPosition = transform.localPosition;
                    target.gameObject.GetComponent<Enemy>().hit_damage_Bow(damageBow);
                    // Ice arrows call hit_damage_Bow_Ice after the normal damage.
                    target.gameObject.GetComponent<Enemy>().hit_damage_Bow_Ice();
                    Audio.Instance.PlayHitArrowEnemy();
                }
                else if (target.gameObject.tag == "Platform")
                {
                    checkBow = true;
                    gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                    gameObject.GetComponent<tk2dSprite>().SetSprite("gongjian_2");
                    gameObject.GetComponent<Collider2D>().enabled = false;
                }
                else if (target.gameObject.tag == "Bullet")
                {
                    checkBow = true;
                    gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                    gameObject.GetComponent<tk2dSprite>().SetSprite("gongjian_2");
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    transform.parent = target.transform;
                    target.gameObject.GetComponent<BulletOfEnemy>().hit_dame_bow(damageBow);
                }
                break;
        }
    }

    /// <summary>
    /// Walks GameManager.AllEnemy by index and passes EffFireBow to each enemy less than 1.5 units
    /// from the arrow; it is called right after a fire hit, so the arrow's position is the point of
    /// impact.
    /// </summary>
    private void effOfFire()
    {
        for (int i = 0; i < GameManager.GetInstance().AllEnemy.Count; i++)
        {
            if (Vector3.Distance(transform.position, GameManager.GetInstance().AllEnemy[i].transform.position) < 1.5f)
            {
                GameManager.GetInstance().AllEnemy[i].gameObject.GetComponent<Enemy>().EffOfFire_Enemy(EffFireBow);
            }
        }
    }

    /// <summary>
    /// Solid collisions, unlike triggers, only play a sound for objects tagged Iron; they cause no
    /// damage and no change to the arrow.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D target)
    {
        if (target.gameObject.tag == "Iron")
        {
            Audio.Instance.PlaySteel();
        }
    }

    #endregion
}

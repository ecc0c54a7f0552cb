/*
 * Runs one enemy in a lane: it moves toward negative x and stops to attack a tower or wall in
 * range. It takes arrow damage with weak-spot multipliers plus fire, poison and ice effects, and
 * dies when healthMax falls to zero or below. Awake sizes health from enemy type and stage, and
 * Start turns the upgrade levels in VariableSave into per-enemy effect numbers adjusted by stage
 * band. Update finds targets, moves and sets the Spine animation name each frame, while damage to
 * towers and walls lands from the Spine callbacks ActiveSkill and OnCompleteAnimation. Every
 * damage path subtracts from the shared healthMax and ends in deathEnemy once health is gone, and
 * isDie lets deathEnemy run only once.
 */
using UnityEngine;
using System.Collections;
using Spine;
using System.Collections.Generic;

/// <summary>
/// The object must carry a SkeletonAnimation and a Collider2D, because Start, Update and the effect
/// routines fetch both with GetComponent and use them directly.
/// </summary>
public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Font assets assigned to each spawned damage text: white for arrow and reflected hits, red
    /// for fire, violet for poison, blue for the ice burst, green for healing.
    /// </summary>
    public tk2dFontData WhiteData;
    public tk2dFontData RedData;
    public tk2dFontData VioletData;
    public tk2dFontData BlueData;
    public tk2dFontData GreenData;
    public Transform body;

    /// <summary>
    /// Horizontal gap to _target; distance1 is the gap to _target1. Update refreshes both each
    /// frame and compares them with per-type attack ranges, and the attack callbacks check the same
    /// values again. FindTarget and Buffhealth also write distance.
    /// </summary>
    float distance;
    float distance1;
    GameObject[] tower;
    GameObject[] Wall;
    /// <summary>
    /// _target is a tower found within 10 x-units and _target1 a wall within 4. Each is searched
    /// for again only while it is null.
    /// </summary>
    GameObject _target;
    GameObject _target1;

    //dog
    public GameObject dog;
    /// <summary>
    /// Summoned by type 7 instead of dog from stage 40 on.
    /// </summary>
    public GameObject GiantMonster;
    //effice
    public GameObject effofskillIce;

    /// <summary>
    /// Selects the row of healthEnemy and the branch in every per-type switch. Valid values are 0
    /// to 13, because healthEnemy has 14 entries and Awake indexes it without a check.
    /// </summary>
    public int TypeOfEnemy;
    SkeletonAnimation skeletonAnimationHead;
	public Vector3 BowPosition;

    /// <summary>
    /// Types 0 to 2 move at speed and types 3 to 13 at speed1. Start scales both for stages 31 to
    /// 40, and the slow, freeze and idle routines lower and restore them.
    /// </summary>
    float speed = 0.8f;
    float speed1 = 0.5f;

    //boss
    public GameObject Lance;
    /// <summary>
    /// Passed unchanged to the tower or wall on each landed attack.
    /// </summary>
    public int dameEnemy;
    /// <summary>
    /// Seconds since the last reset. Types 7 and 8 use it as the cooldown before their special
    /// attack, and type 12 as the wait between shots. It keeps counting while the enemy is frozen.
    /// </summary>
    float current_time;
    /// <summary>
    /// Prefab for every floating number; each copy needs a TextMeshDamage and a Rigidbody2D, since
    /// the code sets Blood and pushes the copy up with a force of 30.
    /// </summary>
    public GameObject systemBlood;
    /// <summary>
    /// Holds the remaining health, not a cap. Awake sets its starting value, every damage path
    /// subtracts from it and tests for &lt;= 0, and IncreaseHealthEnemy adds to it.
    /// </summary>
    public float healthMax;

    /// <summary>
    /// Base health per TypeOfEnemy, indexes 0 to 13.
    /// </summary>
    float[] healthEnemy = { 450, 450, 500, 700, 950, 1100, 1300, 1000, 900, 1500, 3000, 5000, 3500, 3000 };
    /// <summary>
    /// Health multiplier per stage, read at index stage - 1; its 51 entries cover stages 1 to 51.
    /// Example: stage 5 reads index 4, which is 1.4, so a type 3 enemy with base 700 starts at 980.
    /// </summary>
    float[] hesotheomap = { 1, 1.2f, 1.3f, 1.3f, 1.4f, 1.5f, 1.6f, 1.8f, 2,2.2f,2f,2.1f,2.1f,2.1f ,
                            2.5f, 2.5f, 2.7f, 2.8f, 3, 3, 3.2f, 3.3f, 3.5f, 3.8f, 3.8f, 4, 4.2f, 4.4f, 4.5f, 5,
                            6, 6.5f, 6.5f, 6.5f, 6.8f, 7, 7.5f, 8, 9, 10,
                            14, 14.5f, 15, 16, 17, 18, 20, 21, 22, 25, 5};

    /// <summary>
    /// Set once health reaches zero. Update then stops all movement and plays die, and the fire and
    /// poison chains stop dealing ticks.
    /// </summary>
    bool checkDeath;
    /// <summary>
    /// Wall upgrade level from VariableSave; redamage turns it into the damage reflected when this
    /// enemy hits a wall.
    /// </summary>
    int wall;
    bool headshot;
	public GameObject BulletBoss2;
	public GameObject BulletBoss3;

    public GameObject BulletBoss4;
    public GameObject BulletBoss5;
	/// <summary>
	/// Icon prefabs shown for 0.3 s over the enemy when an arrow lands in a head band
	/// (iconHeadshot) or in the second weak-spot band of types 3 to 5 (iconBirdshot).
	/// </summary>
	public GameObject iconHeadshot;
	public GameObject iconBirdshot;

	/// <summary>
	/// Counts type 12 shots. Its parity makes Update alternate between attack2 (even) and attack
	/// (odd).
	/// </summary>
	int attackOfBoss4;
	int BowFire;
	int BowPoison;
	int UpgradeEffBow2;
	int poisonBonus;
	int poisonExtraStacks=0;
	int totalPoison;
	int TotalP;
	int EffPoison;
	int countPoison;
	/// <summary>
	/// Ticks dealt so far in the current poison run, compared with countPoison.
	/// </summary>
	int poisonTicks;
	int EffEnemy;
	float time_countdownFire = 0;
	/// <summary>
	/// Shared by fire and poison, where 0 means no chain is running. A fire hit sets it to 1 and
	/// nothing in fire lowers it. Poison uses it as its stack count and sets it back to 0 when a
	/// run ends.
	/// </summary>
	int checkFire=0;
	int poisonStackPercent;
	int Bow_Ice;
	int dameIce;
	int UpgradeEffBow3;
	int key_stage;
	//player
	int UpgradePlayer2;
	int headshotChance;
	int addhealth;
	/// <summary>
	/// Per-arrow roll in 0 to 99, so headshotChance N gives an N in 100 chance of tripled damage.
	/// </summary>
	int phantramheadShot;
	/// <summary>
	/// Speed multiplier during an ice slow; Time_Ice is the slow's length in seconds.
	/// </summary>
	float EffIceBow;
	float Time_Ice;
	/// <summary>
	/// Speeds after Start's stage scaling. Every slow, freeze and idle restore returns to these,
	/// not to the field initialisers.
	/// </summary>
	float SpeedStart;
	float SpeedStart1;
    /// <summary>
    /// True while MinusHealth_Enemy holds the enemy frozen. It stops new slows from starting and
    /// stops ChangeSpeed_Ice from restoring speed before the freeze ends.
    /// </summary>
    bool checkdongbang;
    /// <summary>
    /// Set on the first pass through deathEnemy so that score, sound and destroy run once.
    /// </summary>
    bool isDie;
    int countTime;

    void Awake()
    {
        // Runs before Start, so health is fixed from the inspector's TypeOfEnemy and the stage at
        // spawn. The stage must be 1 to 51 and TypeOfEnemy 0 to 13, or an array read throws
        // IndexOutOfRangeException.
        healthMax = healthEnemy[TypeOfEnemy] * hesotheomap[GameManager.GetInstance().stage - 1];
    }

    void Start()
    {
        skeletonAnimationHead = GetComponent<SkeletonAnimation>();
        // These two subscriptions route Spine callbacks into OnCompleteAnimation and ActiveSkill.
        // Towers and walls take damage only through them.
        skeletonAnimationHead.state.Complete += OnCompleteAnimation;
        tower = GameObject.FindGameObjectsWithTag("Tower");
        //animation head
        skeletonAnimationHead.state.Event += ActiveSkill;
		// addhealth is the amount Buffhealth gives each nearby enemy. Only type 8 calls
		// Buffhealth, so other types keep the value unused.
		if (GameManager.GetInstance ().stage < 20) {
			addhealth = 600;
		} else if (GameManager.GetInstance ().stage >= 20 && GameManager.GetInstance ().stage < 30) {
			addhealth = 1000;
		} else if (GameManager.GetInstance ().stage >= 30 && GameManager.GetInstance ().stage < 40) {
			addhealth = 1500;
		} else if (GameManager.GetInstance ().stage >= 40) {
			addhealth = 2000;
		}
        // Upgrade levels are copied once at spawn, so changes to VariableSave afterwards don't
        // reach an enemy already in play.
        wall=VariableSave.key_Wall;
		key_stage=VariableSave.key_stage;
		BowFire = VariableSave.upgradeBow1;
		BowPoison=VariableSave.upgradeBow2;
		UpgradeEffBow2=VariableSave.upgradeEffBow2;

		Bow_Ice = VariableSave.upgradeBow3;
		UpgradeEffBow3 = VariableSave.upgradeEffBow3;
		UpgradePlayer2 = VariableSave.upgradePlayer2;
		// Levels outside 1 to 4 leave headshotChance at 0, so a roll of 0 to 99 is never below it
		// and head-zone hits always take the doubled branch.
		switch(UpgradePlayer2){
		case 1:
			headshotChance=5;
			break;
		case 2:
			headshotChance=7;
			break;
		case 3:
			headshotChance=10;
			break;
		case 4:
			headshotChance=15;
			break;
		}
		// dameIce is the burst dealt when a freeze ends. Stages 11 to 30 cut it to a fifth further
		// down.
		switch(UpgradeEffBow3){
		case 0:
			dameIce=0;
			break;
		case 1:
			dameIce=1000;
			break;
		case 2:
			dameIce=2000;
			break;
		case 3:
			dameIce=3000;
			break;
		case 4:
			dameIce=4000;
			break;
		}

		// Example: level 3 turns SpeedStart1 of 0.5 into 0.3 for 3 s. Levels outside 1 to 4 leave
		// EffIceBow and Time_Ice at 0.
		switch(Bow_Ice){
		case 1:
			EffIceBow=0.8f;
			Time_Ice=2;
			break;
		case 2:
			EffIceBow=0.7f;
			Time_Ice=3;
			break;
		case 3:
			EffIceBow=0.6f;
			Time_Ice=3;
			break;
		case 4:
			EffIceBow=0.5f;
			Time_Ice=4;
			break;
		}


		// poisonBonus is added flat to each tick, poisonExtraStacks limits how many extra hits can
		// stack, and poisonStackPercent is the gain per extra stack. Level 0 leaves
		// poisonStackPercent at 0, so stacking adds nothing.
		switch (UpgradeEffBow2) {
		case 0:
			poisonBonus=0;
			poisonExtraStacks=0;
			break;
		case 1:
			poisonBonus=50;
			poisonExtraStacks = 2;
			poisonStackPercent = 10;
			break;
		case 2:
			poisonBonus=70;
			poisonExtraStacks = 2;
			poisonStackPercent = 15;
			break;
		case 3:
			poisonBonus=100;
			poisonExtraStacks = 3;
			poisonStackPercent = 20;
			break;
		case 4:
			poisonBonus=150;
			poisonExtraStacks = 5;
			poisonStackPercent = 30;
			break;
	}
	// EffEnemy is the damage per burn tick and time_countdownFire the seconds between ticks.
	switch (BowFire) {
		case 1:
			EffEnemy=100;
			time_countdownFire=2;
			break;
		case 2:
			EffEnemy = 150;
			time_countdownFire = 2;
			break;
		case 3:
			EffEnemy = 200;
			time_countdownFire = 2;
			break;
		case 4:
			EffEnemy = 250;
			time_countdownFire = 1;
			break;
		}
		// EffPoison is the base tick and countPoison the number of ticks in one poison run.
		switch (BowPoison) {
		case 1:
			EffPoison=80;
			countPoison = 5;
			break;
		case 2:
			EffPoison = 120;
			countPoison = 6;
			break;
		case 3:
			EffPoison = 160;
			countPoison = 7;
			break;
		case 4:
			EffPoison = 200;
			countPoison = 10;
			break;
		}
		// Example: BowPoison 3 (160) with UpgradeEffBow2 2 (70) gives 230 per tick before stack
		// bonus.
		totalPoison = EffPoison+poisonBonus;
		// Stage bands adjust the effects, while stages 1 to 10 and above 40 keep the values above.
		// Integer math truncates: fire 250 * 60 / 100 is 150, and ice 3000 * 20 / 100 is 600. In
		// stages 11 to 20 and 31 to 40 poison drops to 1 per tick, and stackBonus then often
		// rounds to 0, e.g. 2 * 1 * 20 / 100.
		if (GameManager.GetInstance ().stage > 10 && GameManager.GetInstance ().stage <= 20) {
			totalPoison = 1;
			dameIce = dameIce * 20 / 100; 
		} else if (GameManager.GetInstance ().stage > 20 && GameManager.GetInstance ().stage <= 30) {
			EffEnemy= EffEnemy * 60 / 100; 
			dameIce = dameIce * 20 / 100; 
		}else if (GameManager.GetInstance ().stage > 30 && GameManager.GetInstance ().stage <= 40) {
			totalPoison = 1;
			EffEnemy = EffEnemy * 60 / 100;
			// Only stages 31 to 40 speed enemies up: 0.8 becomes 1.44 and 0.5 becomes 0.9.
			speed=speed*1.8f;
			speed1=speed1*1.8f;
		}
		// Captured after all stage scaling so that later restores return to the stage-adjusted
		// speeds.
		SpeedStart=speed;
		SpeedStart1=speed1;
	}

	void Update()
    {
        current_time += Time.deltaTime;
        // Targets are searched for only while null; once one is set, only the gap is refreshed. A
        // destroyed tower or wall compares equal to null under Unity's overloaded ==, which starts
        // the search again.
        if (_target == null)
        {
            FindTarget();
        }
        else
        {
            // Only x is measured, so height differences never block an attack.
            distance = Mathf.Abs(transform.position.x - _target.transform.position.x);
        }
        //wall
        if (_target1 == null)
        {
            FindTarget1();
        }
        else
        {
            distance1 = Mathf.Abs(transform.position.x - _target1.transform.position.x);
        }
        //switch animation
        switch (TypeOfEnemy)
        {
            case 0:
                // Type 0 stops for a tower within 1.4 or a wall within 1.3.
                if ((distance < 1.4f && _target != null && !checkDeath) || (distance1 < 1.3f && _target1 != null && !checkDeath))
                {
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack";
                }
                else if (!checkDeath)
                {
                    // Translate works in the object's local space by default, so this moves speed
                    // units per second along its own negative x.
                    transform.Translate(-Vector2.right * speed * Time.deltaTime);
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "walk";
                }
                break;
            case 1:
                // Types 1 and 2 test only the tower, so walls never stop them.
                if (distance < 1.5f && _target != null && !checkDeath)
                {
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack";
                }
                else if (!checkDeath)
                {
                    transform.Translate(-Vector2.right * speed * Time.deltaTime);
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "walk";
                }
                break;
            case 2:
                if (distance < 1.5f && _target != null && !checkDeath)
                {
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack";
                }
                else if (!checkDeath)
                {
                    transform.Translate(-Vector2.right * speed * Time.deltaTime);
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "walk";
                }
                break;
            case 3:
                if ((distance < 2.5f && _target != null && !checkDeath) || (distance1 < 2 && _target1 != null && !checkDeath))
                {
                    
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack";
                }
				else if(!checkDeath)
                {
					// From type 3 on, movement uses speed1 instead of speed.
					transform.Translate(-Vector2.right * speed1 * Time.deltaTime);
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "walk";
                }
                break;
            case 4:
                if ((distance < 2.5f && _target != null && !checkDeath) || (distance1 < 2 && _target1 != null && !checkDeath))
                {

                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack";
                }
                else if (!checkDeath)
                {
                    transform.Translate(-Vector2.right * speed1 * Time.deltaTime);
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "walk";
                }
                break;
            case 5:
                if ((distance < 2.5f && _target != null && !checkDeath) || (distance1 < 2 && _target1 != null && !checkDeath))
                {

                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack";
                }
                else if (!checkDeath)
                {
                    transform.Translate(-Vector2.right * speed1 * Time.deltaTime);
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "walk";
                }
                break;
            case 6:
                // Type 6 stops up to 4 units away and attacks by throwing Lance in ActiveSkill.
                if ((distance < 4 && _target != null && !checkDeath) || (distance1 < 4 && _target1 != null && !checkDeath))
                {

                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack";
                }
                else if (!checkDeath)
                {
                    transform.Translate(-Vector2.right * speed1 * Time.deltaTime);
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "walk";
                }
                break;
            case 7:
                // attack_2 is type 7's close attack. With nothing in range and current_time past 4
                // s, the summon animation attack plays instead of walking. The timer starts again
                // 0.5 s after each summon event through refeshTime.
                if ((distance < 2.5f && _target != null && !checkDeath) || (distance1 < 2f && _target1 != null && !checkDeath))
                {
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack_2";
                }
                else if (current_time > 4 && !checkDeath)
                {
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack";
                }
				else if(!checkDeath)
                {
					transform.Translate(-Vector2.right * speed1 * Time.deltaTime);
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "walk";
                }
                break;
            case 8:
                // Same pattern as type 7, but after 4.5 s the attack animation triggers Buffhealth
                // instead of a summon.
                if ((distance < 2.5f && _target != null && !checkDeath) || (distance1 < 2f && _target1 != null && !checkDeath))
                {
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack_2";
                }
                else if (current_time > 4.5f && !checkDeath)
               {
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack";
                }
                else if(!checkDeath)
                {
                    transform.Translate(-Vector2.right * speed1 * Time.deltaTime);
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "walk";
                }
                break;
            case 9:
                if ((distance < 3 && _target != null && !checkDeath) || (distance1 < 3f && _target1 != null && !checkDeath))
                {

                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack";
                }
                else if(!checkDeath)
                {
                    transform.Translate(-Vector2.right * speed1 * Time.deltaTime);
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "walk";
                }
                break;
            case 10:
                // Types 10 to 13 stop only for a tower and from up to 9 units away, then attack
                // with projectiles spawned in ActiveSkill.
                if (distance < 9 && _target != null && !checkDeath)
                {

                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack";
                }
                else if(!checkDeath)
                {
                    transform.Translate(-Vector2.right * speed1 * Time.deltaTime);
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "walk";
                }
                break;
            case 11:
                if (distance < 9 && _target != null && !checkDeath)
                {

                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack";
                }
                else if (!checkDeath)
                {
                    transform.Translate(-Vector2.right * speed1 * Time.deltaTime);
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "walk";
                }
                break;
            case 12:
                if (distance < 9 && _target != null && !checkDeath)
                {
					// attackOfBoss4 starts at 0, so the first shot is attack2 once 2 s have
					// passed. ActiveSkill then increments it and zeroes current_time, so the next
					// shot is attack after 2.5 s. During the wait neither branch assigns, so the
					// previous animation name stays and the enemy stands still.
					if(attackOfBoss4%2==0 && current_time>2f)
					{
						gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack2";
					}
					else if(attackOfBoss4%2!=0 && current_time>2.5f)
						{
						gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack";
						}
                }
                else if (!checkDeath)
                {
                    transform.Translate(-Vector2.right * speed1 * Time.deltaTime);
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "walk";
                }
                break;
            case 13:
				if (distance < 9 && _target != null && !checkDeath)
                {

                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack";
                }
                else if (!checkDeath)
                {
                    transform.Translate(-Vector2.right * speed1 * Time.deltaTime);
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "walk";
                }
                break;
            default:
                break;
        }

        //change to "die" animation when healthMax <= 0
        if (checkDeath)
        {
            switch (TypeOfEnemy)
            {
                case 0:
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "die";
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    GameManager.GetInstance().AllEnemy.Remove(gameObject);
                    break;
                case 1:
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "die";
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    GameManager.GetInstance().AllEnemy.Remove(gameObject);
                    break;
                case 2:
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "die";
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    GameManager.GetInstance().AllEnemy.Remove(gameObject);
                    break;
                case 3:
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "die";
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    GameManager.GetInstance().AllEnemy.Remove(gameObject);
                    break;
                case 4:
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "die";
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    GameManager.GetInstance().AllEnemy.Remove(gameObject);
                    break;
                case 5:
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "die";
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    GameManager.GetInstance().AllEnemy.Remove(gameObject);
                    break;
                case 6:
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "die";
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    GameManager.GetInstance().AllEnemy.Remove(gameObject);
                    break;
                case 7:
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "die";
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    GameManager.GetInstance().AllEnemy.Remove(gameObject);
                    break;
                case 8:
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "die";
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    GameManager.GetInstance().AllEnemy.Remove(gameObject);
                    break;
                case 9:
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "die";
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    GameManager.GetInstance().AllEnemy.Remove(gameObject);
                    break;
                case 10:
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "die";
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    GameManager.GetInstance().AllEnemy.Remove(gameObject);
                    break;
                case 11:
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "die";
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    GameManager.GetInstance().AllEnemy.Remove(gameObject);
                    break;
                case 12:
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "die";
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    GameManager.GetInstance().AllEnemy.Remove(gameObject);
                    break;
                case 13:
                    gameObject.GetComponent<SkeletonAnimation>().AnimationName = "die";
                    gameObject.GetComponent<Collider2D>().enabled = false;
                    GameManager.GetInstance().AllEnemy.Remove(gameObject);
                    break;
            }
        }
    }
    //complete animation
    void OnCompleteAnimation(Spine.AnimationState state, int trackIndex, int count)

    {
        // Spine calls this when an animation completes. Only type 9 deals its damage here rather
        // than from an event in ActiveSkill, and it prefers the tower over the wall when both are
        // within 3.
        if (state.ToString() == "attack")
        {
            switch (TypeOfEnemy)
            {
                case 9:
                    if (_target != null && distance < 3)
                    {
                        //damage tower
                        _target.gameObject.GetComponent<TowerManager>().get_dameEnemy(dameEnemy);
                    }
                    //wall
                    else if (_target1 != null && distance1 < 3)
                    {
                        // Each wall hit is followed by redamage, so the attacker takes the wall's
                        // reflected damage, which can kill it.
                        _target1.gameObject.GetComponent<WallManager>().get_hit_enemy(dameEnemy);
                        //wall reflects damage
                        redamage();
                    }
                    break;
            }
        }
    }

    void ActiveSkill(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // Handles Spine animation events. Only an event whose string form equals attack does
        // anything, so when damage lands depends on where that event is keyed in each animation.
        // Ranges are checked again against the thresholds Update used.
        if (e.ToString() == "attack")
        {
            switch (TypeOfEnemy)
            {
                case 0:
                    // The tower is checked first, and only one target is hit per event.
                    if (_target != null && distance < 1.4f)
                    {
                        //damage tower
                        _target.gameObject.GetComponent<TowerManager>().get_dameEnemy(dameEnemy);
                    }
                    //wall
                    else if (_target1 != null && distance1 < 1.4f)
                    {
                        _target1.gameObject.GetComponent<WallManager>().get_hit_enemy(dameEnemy);
                        //wall reflects damage
                        redamage();
                    }
                    break;
                case 1:
                    // Types 1 and 2 hit _target without a range check, relying on Update playing
                    // attack only while a tower is in range.
                    _target.gameObject.GetComponent<TowerManager>().get_dameEnemy(dameEnemy);
                    break;
                case 2:
                    _target.gameObject.GetComponent<TowerManager>().get_dameEnemy(dameEnemy);
                    break;
                case 3:

                    //damage tower
                    if (_target != null && distance < 2.5f)
                    {
                        _target.gameObject.GetComponent<TowerManager>().get_dameEnemy(dameEnemy);

                    }
                    //damage wall
                    else if (_target1 != null && distance1 < 2)
                    {
                        _target1.gameObject.GetComponent<WallManager>().get_hit_enemy(dameEnemy);
                        //wall reflects damage
                        redamage();
                    }
                    break;
                case 4:

                    //damage tower
                    if (_target != null && distance < 2.5f)
                    {
                        _target.gameObject.GetComponent<TowerManager>().get_dameEnemy(dameEnemy);

                    }
                    //damage wall
                    else if (_target1 != null && distance1 < 2)
                    {
                        _target1.gameObject.GetComponent<WallManager>().get_hit_enemy(dameEnemy);
                        //wall reflects damage
                        redamage();
                    }
                    break;
                case 5:

                    //damage tower
                    if (_target != null && distance < 2.5f)
                    {
                        _target.gameObject.GetComponent<TowerManager>().get_dameEnemy(dameEnemy);

                    }
                    //damage wall
                    else if (_target1 != null && distance1 < 2)
                    {
                        _target1.gameObject.GetComponent<WallManager>().get_hit_enemy(dameEnemy);
                        //wall reflects damage

                        redamage();
                    }
                    break;
                    //boss1
                case 6:
                    //spawn

                    GameObject lance = (GameObject)Instantiate(Lance, transform.Find("attackPoint").transform.position, Quaternion.identity);
                    lance.GetComponent<Rigidbody2D>().AddForce(-Vector2.right * 250);
                    break;
                case 7:

                    // The animation that raised the event is told apart by comparing
                    // state.ToString() with the names Update assigns: attack summons and attack_2
                    // strikes.
                    if (state.ToString() == "attack")
                    {
                        //dog
                        if (GameManager.GetInstance().stage < 40)
                        {
                            GameObject summoned = (GameObject)Instantiate(dog, transform.position, Quaternion.identity);
                            GameManager.GetInstance().AllEnemy.Add(summoned);
                        }
                        else
                        {
                            GameObject summoned = (GameObject)Instantiate(GiantMonster, transform.position, Quaternion.identity);
                            GameManager.GetInstance().AllEnemy.Add(summoned);
                        }
                        StartCoroutine(refeshTime());
                    }
                    else if (state.ToString() == "attack_2")
                    {

                        if (_target != null && distance < 2.5f)
                        {
                            //damage tower
                            _target.gameObject.GetComponent<TowerManager>().get_dameEnemy(dameEnemy);
                        }
                        //wall
                        else if (_target1 != null && distance1 < 2)
                        {
                            _target1.gameObject.GetComponent<WallManager>().get_hit_enemy(dameEnemy);
                            //wall reflects damage
                            redamage();
                        }
                    }

                    break;
                case 8:
                    if (state.ToString() == "attack")
                    {
                        //heal nearby enemies
                        Buffhealth();
                        StartCoroutine(refeshTime());
                    }
                    else if (state.ToString() == "attack_2")
                    {

                        if (_target != null && distance < 2.5f)
                        {
                            //damage tower
                            _target.gameObject.GetComponent<TowerManager>().get_dameEnemy(dameEnemy);
                        }
                        //wall
                        else if (_target1 != null && distance1 < 2)
                        {
                            _target1.gameObject.GetComponent<WallManager>().get_hit_enemy(dameEnemy);
                            //wall reflects damage
                            redamage();
                        }
                    }
                    break;
                case 10:
                    // The bullet spawns 2.2 units back along x and 1.0 up, and gets a one-off
                    // force of (-150, 40).
                    GameObject bullet = (GameObject)Instantiate(BulletBoss2, new Vector3(transform.position.x - 2.2f, transform.position.y + 1.0f, 0), Quaternion.identity);
                    bullet.GetComponent<Rigidbody2D>().AddForce(new Vector3(-1.5f, 0.4f, 0) * 100);
                    break;
                case 11:
					//spawn
					StartCoroutine(InstanceBullet());
                    break;
                case 12:
                   
                    if(state.ToString()=="attack")
                    {
                        GameObject attackBullet = (GameObject)Instantiate(BulletBoss4, new Vector3(transform.position.x - 2.5f, transform.position.y + 0.8f, 0), Quaternion.identity);
                        attackBullet.GetComponent<Rigidbody2D>().AddForce(-Vector2.right * 150);
                        // Incrementing flips the parity that Update reads, and zeroing
                        // current_time starts the 2 s or 2.5 s wait again.
                        attackOfBoss4++;
                        current_time = 0;
                    }
                    else if(state.ToString()=="attack2")
                    {
                        GameObject attack2Bullet = (GameObject)Instantiate(BulletBoss4, transform.Find("attack").transform.position, Quaternion.identity);
                        attack2Bullet.GetComponent<Rigidbody2D>().AddForce(-Vector2.right * 180);
                        attackOfBoss4++;
                        current_time = 0;
                    }
                    break;
                case 13:
                    //laser spawn
                    GameObject laser = (GameObject)Instantiate(BulletBoss5, transform.Find("attack").transform.position, Quaternion.Euler(0, 0, -40f));
                    laser.GetComponent<Rigidbody2D>().AddForce(new Vector3(-1.5f, -0.4f, 0) * 100);
                    break;
                default:
                    break;
            }
        }
    }
    //arrow hit
	public void hit_damage_Bow(int dame)
	{
		// Applies one arrow hit of dame. BowPosition must already hold the hit point, because its
		// x or y is compared with a per-type band marking the head, or a second weak spot for
		// types 3 to 5. Head band: double damage, or triple when the roll is below headshotChance.
		// Example: dame 100 with headshotChance 10 deals 300 on rolls 0 to 9, 200 otherwise, and
		// 100 outside any band.
		phantramheadShot = Random.Range (0, 100);
        switch (TypeOfEnemy)
        {
            case 0:
				// Types 0 to 2 test the x of BowPosition; the other types test y.
				if ((BowPosition.x > -0.7f && BowPosition.x < -0.25f))
				{
					GameObject headshotIcon= (GameObject)Instantiate(iconHeadshot, new Vector3(transform.position.x-1, transform.position.y+1,0), Quaternion.identity);
					Destroy (headshotIcon, 0.3f);
					if (phantramheadShot < headshotChance) {
						healthMax -= dame * 3;
						GameObject critText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						critText.GetComponent<TextMeshDamage> ().Blood = dame * 3;
						critText.GetComponent<TextMeshDamage> ().a = WhiteData;
						critText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						// Boosted hits also grow their text to 1.5 scale over 0.2 s and back;
						// normal hits don't.
						LeanTween.scale(critText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}	else {
						healthMax -= dame*2;
						GameObject doubleText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						doubleText.GetComponent<TextMeshDamage> ().Blood = dame*2;
						doubleText.GetComponent<TextMeshDamage> ().a = WhiteData;
						doubleText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(doubleText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}
				}
				else{
					healthMax -= dame;
					GameObject normalText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
					normalText.GetComponent<TextMeshDamage> ().Blood = dame;
					normalText.GetComponent<TextMeshDamage> ().a = WhiteData;
					normalText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
				}
                break;
            case 1:
				if ((BowPosition.x > -0.8f && BowPosition.x < -0.35f))
				{
					GameObject headshotIcon= (GameObject)Instantiate(iconHeadshot, new Vector3(transform.position.x-0.6f, transform.position.y+0.8f,0), Quaternion.identity);
					Destroy (headshotIcon, 0.3f);
					if (phantramheadShot < headshotChance) {
						healthMax -= dame * 3;
						GameObject critText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						critText.GetComponent<TextMeshDamage> ().Blood = dame * 3;
						critText.GetComponent<TextMeshDamage> ().a = WhiteData;
						critText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(critText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}	else {
						healthMax -= dame*2;
						GameObject doubleText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						doubleText.GetComponent<TextMeshDamage> ().Blood = dame*2;
						doubleText.GetComponent<TextMeshDamage> ().a = WhiteData;
						doubleText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(doubleText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}
				}
				else{
					healthMax -= dame;
					GameObject normalText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
					normalText.GetComponent<TextMeshDamage> ().Blood = dame;
					normalText.GetComponent<TextMeshDamage> ().a = WhiteData;
					normalText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
				}
                break;
            case 2:
				if ((BowPosition.x > -1f && BowPosition.x < -0.63f))
				{
					GameObject headshotIcon= (GameObject)Instantiate(iconHeadshot, new Vector3(transform.position.x-0.6f, transform.position.y+0.8f,0), Quaternion.identity);
					Destroy (headshotIcon, 0.3f);
					if (phantramheadShot < headshotChance) {
						healthMax -= dame * 3;
						GameObject critText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						critText.GetComponent<TextMeshDamage> ().Blood = dame * 3;
						critText.GetComponent<TextMeshDamage> ().a = WhiteData;
						critText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(critText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}	else {
						healthMax -= dame*2;
						GameObject doubleText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						doubleText.GetComponent<TextMeshDamage> ().Blood = dame*2;
						doubleText.GetComponent<TextMeshDamage> ().a = WhiteData;
						doubleText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(doubleText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}
				}
				else{
					healthMax -= dame;
					GameObject normalText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
					normalText.GetComponent<TextMeshDamage> ().Blood = dame;
					normalText.GetComponent<TextMeshDamage> ().a = WhiteData;
					normalText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
				}
                break;
            case 3:
                // Type 3 checks the head first, and y below 0.35 has no lower bound. The band 0.54
                // to 0.58 gives a flat double with no crit roll.
                if (BowPosition.y < 0.35)
                {
					GameObject headshotIcon= (GameObject)Instantiate(iconHeadshot, new Vector3(transform.position.x-0.6f, transform.position.y+0.8f,0), Quaternion.identity);
					Destroy (headshotIcon, 0.3f);
					if (phantramheadShot < headshotChance) {
						healthMax -= dame * 3;
						GameObject critText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						critText.GetComponent<TextMeshDamage> ().Blood = dame * 3;
						critText.GetComponent<TextMeshDamage> ().a = WhiteData;
						critText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(critText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}	else {
						healthMax -= dame*2;
						GameObject doubleText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						doubleText.GetComponent<TextMeshDamage> ().Blood = dame*2;
						doubleText.GetComponent<TextMeshDamage> ().a = WhiteData;
						doubleText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(doubleText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}
                }else if (BowPosition.y >0.54f && BowPosition.y<0.58f)
                {
					GameObject birdshotIcon= (GameObject)Instantiate(iconBirdshot, new Vector3(transform.position.x-0.6f, transform.position.y+0.8f,0), Quaternion.identity);
					Destroy (birdshotIcon, 0.3f);
					healthMax -= dame*2;
					GameObject doubleText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
					doubleText.GetComponent<TextMeshDamage> ().Blood = dame*2;
					doubleText.GetComponent<TextMeshDamage> ().a = WhiteData;
					doubleText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
					LeanTween.scale(doubleText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
                }
				else{
					healthMax -= dame;
					GameObject normalText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
					normalText.GetComponent<TextMeshDamage> ().Blood = dame;
					normalText.GetComponent<TextMeshDamage> ().a = WhiteData;
					normalText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
				}
                break;
            case 4:
                // Types 4 and 5 have only the birdshot band, so they never take triple damage.
                if (BowPosition.y >0.5f && BowPosition.y<0.58f)
                {
					GameObject birdshotIcon= (GameObject)Instantiate(iconBirdshot, new Vector3(transform.position.x-0.6f, transform.position.y+0.8f,0), Quaternion.identity);
					Destroy (birdshotIcon, 0.3f);
					healthMax -= dame * 2;
					GameObject doubleText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
					doubleText.GetComponent<TextMeshDamage> ().Blood = dame*2;
					doubleText.GetComponent<TextMeshDamage> ().a = WhiteData;
					doubleText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
					LeanTween.scale(doubleText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
                }
				else{
					healthMax -= dame;
					GameObject normalText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
					normalText.GetComponent<TextMeshDamage> ().Blood = dame;
					normalText.GetComponent<TextMeshDamage> ().a = WhiteData;
					normalText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
				}
                break;
            case 5:
                if (BowPosition.y >0.5f && BowPosition.y<0.58f)
                {
					GameObject birdshotIcon= (GameObject)Instantiate(iconBirdshot, new Vector3(transform.position.x-0.6f, transform.position.y+0.8f,0), Quaternion.identity);
					Destroy (birdshotIcon, 0.3f);
					healthMax -= dame * 2;
					GameObject doubleText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
					doubleText.GetComponent<TextMeshDamage> ().Blood = dame*2;
					doubleText.GetComponent<TextMeshDamage> ().a = WhiteData;
					doubleText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
					LeanTween.scale(doubleText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
                }
				else{
					healthMax -= dame;
					GameObject normalText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
					normalText.GetComponent<TextMeshDamage> ().Blood = dame;
					normalText.GetComponent<TextMeshDamage> ().a = WhiteData;
					normalText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
				}
                break;
            case 6:
                if ((BowPosition.y > 0.11f && BowPosition.y < 0.46f))
                {
					GameObject headshotIcon= (GameObject)Instantiate(iconHeadshot, new Vector3(transform.position.x-0.6f, transform.position.y+0.8f,0), Quaternion.identity);
					Destroy (headshotIcon, 0.3f);
					if (phantramheadShot < headshotChance) {
						healthMax -= dame * 3;
						GameObject critText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						critText.GetComponent<TextMeshDamage> ().Blood = dame * 3;
						critText.GetComponent<TextMeshDamage> ().a = WhiteData;
						critText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(critText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}	else {
						healthMax -= dame*2;
						GameObject doubleText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						doubleText.GetComponent<TextMeshDamage> ().Blood = dame*2;
						doubleText.GetComponent<TextMeshDamage> ().a = WhiteData;
						doubleText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(doubleText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}
                }
				else{
					healthMax -= dame;
					GameObject normalText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
					normalText.GetComponent<TextMeshDamage> ().Blood = dame;
					normalText.GetComponent<TextMeshDamage> ().a = WhiteData;
					normalText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
				}
                break;
            case 7:
                if (BowPosition.y >0.2f && BowPosition.y<0.37f)
                {
					GameObject headshotIcon= (GameObject)Instantiate(iconHeadshot, new Vector3(transform.position.x-0.6f, transform.position.y+0.8f,0), Quaternion.identity);
					Destroy (headshotIcon, 0.3f);
					if (phantramheadShot < headshotChance) {
						healthMax -= dame * 3;
						GameObject critText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						critText.GetComponent<TextMeshDamage> ().Blood = dame * 3;
						critText.GetComponent<TextMeshDamage> ().a = WhiteData;
						critText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(critText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}	else {
						healthMax -= dame*2;
						GameObject doubleText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						doubleText.GetComponent<TextMeshDamage> ().Blood = dame*2;
						doubleText.GetComponent<TextMeshDamage> ().a = WhiteData;
						doubleText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(doubleText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}
                }
				else{
					healthMax -= dame;
					GameObject normalText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
					normalText.GetComponent<TextMeshDamage> ().Blood = dame;
					normalText.GetComponent<TextMeshDamage> ().a = WhiteData;
					normalText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
				}
                break;
            case 8:
				if (BowPosition.y >0.2f && BowPosition.y<0.37f)
                {
					GameObject headshotIcon= (GameObject)Instantiate(iconHeadshot, new Vector3(transform.position.x-0.6f, transform.position.y+0.8f,0), Quaternion.identity);
					Destroy (headshotIcon, 0.3f);
					if (phantramheadShot < headshotChance) {
						healthMax -= dame * 3;
						GameObject critText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						critText.GetComponent<TextMeshDamage> ().Blood = dame * 3;
						critText.GetComponent<TextMeshDamage> ().a = WhiteData;
						critText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(critText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}	else {
						healthMax -= dame*2;
						GameObject doubleText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						doubleText.GetComponent<TextMeshDamage> ().Blood = dame*2;
						doubleText.GetComponent<TextMeshDamage> ().a = WhiteData;
						doubleText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(doubleText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}
                }
				else{
					healthMax -= dame;
					GameObject normalText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
					normalText.GetComponent<TextMeshDamage> ().Blood = dame;
					normalText.GetComponent<TextMeshDamage> ().a = WhiteData;
					normalText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
				}
                break;
            case 9:
				if (BowPosition.y >0.1f && BowPosition.y<0.55f)
                {
					GameObject headshotIcon= (GameObject)Instantiate(iconHeadshot, new Vector3(transform.position.x-0.6f, transform.position.y+0.8f,0), Quaternion.identity);
					Destroy (headshotIcon, 0.3f);
					if (phantramheadShot < headshotChance) {
						healthMax -= dame * 3;
						GameObject critText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						critText.GetComponent<TextMeshDamage> ().Blood = dame * 3;
						critText.GetComponent<TextMeshDamage> ().a = WhiteData;
						critText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(critText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}	else {
						healthMax -= dame*2;
						GameObject doubleText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						doubleText.GetComponent<TextMeshDamage> ().Blood = dame*2;
						doubleText.GetComponent<TextMeshDamage> ().a = WhiteData;
						doubleText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(doubleText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}
                }
				else{
					healthMax -= dame;
					GameObject normalText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 1f, 0), Quaternion.identity);
					normalText.GetComponent<TextMeshDamage> ().Blood = dame;
					normalText.GetComponent<TextMeshDamage> ().a = WhiteData;
					normalText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
				}
                break;
            //boss
            case 10:
                if (BowPosition.y > 0.25f && BowPosition.y < 0.64f)
                {
					GameObject headshotIcon= (GameObject)Instantiate(iconHeadshot, new Vector3(transform.position.x-0.6f, transform.position.y+0.8f,0), Quaternion.identity);
					Destroy (headshotIcon, 0.3f);
					if (phantramheadShot < headshotChance) {
						healthMax -= dame * 3;
						GameObject critText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						critText.GetComponent<TextMeshDamage> ().Blood = dame * 3;
						critText.GetComponent<TextMeshDamage> ().a = WhiteData;
						critText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(critText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}	else {
						healthMax -= dame*2;
						GameObject doubleText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						doubleText.GetComponent<TextMeshDamage> ().Blood = dame*2;
						doubleText.GetComponent<TextMeshDamage> ().a = WhiteData;
						doubleText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(doubleText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}
                }
				else{
					healthMax -= dame;
					GameObject normalText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 2.5f, 0), Quaternion.identity);
					normalText.GetComponent<TextMeshDamage> ().Blood = dame;
					normalText.GetComponent<TextMeshDamage> ().a = WhiteData;
					normalText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
				}
                break;
            case 11:
                if (BowPosition.y > 0.35f && BowPosition.y < 0.6f)
                {
					GameObject headshotIcon= (GameObject)Instantiate(iconHeadshot, new Vector3(transform.position.x-0.6f, transform.position.y+0.8f,0), Quaternion.identity);
					Destroy (headshotIcon, 0.3f);
					if (phantramheadShot < headshotChance) {
						healthMax -= dame * 3;
						GameObject critText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						critText.GetComponent<TextMeshDamage> ().Blood = dame * 3;
						critText.GetComponent<TextMeshDamage> ().a = WhiteData;
						critText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(critText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}	else {
						healthMax -= dame*2;
						GameObject doubleText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity);
						doubleText.GetComponent<TextMeshDamage> ().Blood = dame*2;
						doubleText.GetComponent<TextMeshDamage> ().a = WhiteData;
						doubleText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
						LeanTween.scale(doubleText.gameObject,new Vector3 (1.5f, 1.5f, 0), 0.2f).setLoopPingPong (1);
					}
                }
				else{
					healthMax -= dame;
					GameObject normalText =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 2.5f, 0), Quaternion.identity);
					normalText.GetComponent<TextMeshDamage> ().Blood = dame;
					normalText.GetComponent<TextMeshDamage> ().a = WhiteData;
					normalText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
				}
                break;
            case 12:
				// Types 12 and 13 have no weak spot, so every arrow deals exactly dame.
				healthMax -= dame;
				GameObject boss12Text=(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 2.5f, 0), Quaternion.identity);
				boss12Text.GetComponent<TextMeshDamage> ().Blood = dame;
				boss12Text.GetComponent<TextMeshDamage> ().a = WhiteData;
				boss12Text.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
                break;
            case 13:
				healthMax -= dame;
				GameObject boss13Text =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 2.5f, 0), Quaternion.identity);
				boss13Text.GetComponent<TextMeshDamage> ().Blood = dame;
				boss13Text.GetComponent<TextMeshDamage> ().a = WhiteData;
				boss13Text.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
                break;
        }
        // This test runs even if the enemy is already dead, and isDie inside deathEnemy keeps
        // score and sound to one run. When VariableSave.index is 3, the kill moves it to 4 and
        // calls ActiveTut4 on the CameraFollow of the GameController-tagged object.
        if (healthMax <= 0)
        {
			checkDeath = true;
            if (VariableSave.index == 3)
            {
                VariableSave.index = 4;
                GameObject.FindGameObjectWithTag("GameController").GetComponent<CameraFollow>().ActiveTut4();
            }
            Destroy(gameObject, 2);
			deathEnemy();
        }
    }
    /// <summary>
    /// Keeps the last Tower-tagged object, in array order, that lies within 10 x-units. If none
    /// qualifies, _target stays null and distance holds the gap to the last tower scanned.
    /// FindGameObjectsWithTag returns an empty array when nothing matches, so the loop then doesn't
    /// run.
    /// </summary>
    void FindTarget()
    {
        tower = GameObject.FindGameObjectsWithTag("Tower");
        if (tower != null)
        {
            for (int i = 0; i < tower.Length; i++)
            {
                distance = Mathf.Abs(transform.position.x - tower[i].transform.position.x);
                if (distance < 10)
                {
                    _target = tower[i];
                }
            }
        }
    }
    //wall
    void FindTarget1()
    {
        // Same search for Wall-tagged objects, with a 4-unit limit.
        Wall = GameObject.FindGameObjectsWithTag("Wall");
        if (Wall != null)
        {
            for (int i = 0; i < Wall.Length; i++)
            {
                distance1 = Mathf.Abs(transform.position.x - Wall[i].transform.position.x);
                if (distance1 < 4)
                {
                    _target1 = Wall[i];
                }
            }
        }
    }

	/// <summary>
	/// Starts the burn only while checkFire is 0. Later fire hits are ignored, and a running poison
	/// chain also blocks a new burn. Only the end of a poison run in Poison_enemy sets checkFire
	/// back to 0.
	/// </summary>
	public void hit_damage_Bow_Fire(){
		if (checkFire == 0) {
			Invoke ("Fire_enemy", 0);
			checkFire++;
		}
	}
	/// <summary>
	/// Deals EffEnemy and schedules itself again every time_countdownFire seconds until checkDeath
	/// is set. Example: BowFire 4 at stage 25 deals 150 each second.
	/// </summary>
	void Fire_enemy(){
		if(!checkDeath){
			healthMax -= EffEnemy;
			GameObject red =(GameObject)Instantiate(systemBlood, transform.position, Quaternion.identity);
			red.GetComponent<TextMeshDamage> ().Blood = EffEnemy;
			red.GetComponent<TextMeshDamage> ().a = RedData;
			red.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
			Invoke ("Fire_enemy", time_countdownFire);
		}
		if (healthMax <= 0)
		{
			checkDeath = true;
			Destroy(gameObject, 2);
			deathEnemy();
		}
	}

	/// <summary>
	/// A first hit starts the tick chain and clears poisonTicks. Hits during a run only raise the
	/// stack count, so they strengthen the remaining ticks without lengthening the run.
	/// </summary>
	public void hit_damage_Bow_Poison(){
		if (checkFire == 0) {
			Invoke ("Poison_enemy", 0);
			poisonTicks = 0;
		}
		// Stacks are capped at poisonExtraStacks + 1, because checkFire keeps counting up while it
		// is still <= poisonExtraStacks.
		if (checkFire <= poisonExtraStacks) {
			checkFire++;
		}
	}
	/// <summary>
	/// Each call deals one tick, tints the skeleton green and schedules the next call 0.6 s later.
	/// After countPoison ticks, or once dead, it restores white and sets checkFire to 0 so the next
	/// poison hit starts a fresh run. Example: BowPoison 2 ticks at 0, 0.6 and so on to 3.0 s, and
	/// resets at 3.6 s.
	/// </summary>
	void Poison_enemy(){
		if(poisonTicks<countPoison && !checkDeath)
		{
			int stackBonus=0;
			// Each stacked poison hit beyond the first adds poisonStackPercent of the base tick.
			// Example: totalPoison 250, poisonStackPercent 20 and checkFire 3 give stackBonus =
			// 2*250*20/100 = 100, so each tick does 350.
			stackBonus = (checkFire - 1) * totalPoison*poisonStackPercent / 100;
			healthMax -= totalPoison+stackBonus;
			GameObject violet =(GameObject)Instantiate(systemBlood, transform.position, Quaternion.identity);
			violet.GetComponent<TextMeshDamage> ().Blood = totalPoison+stackBonus;
			violet.GetComponent<TextMeshDamage> ().a = VioletData;
			violet.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
			Invoke ("Poison_enemy", 0.6f);
			GetComponent<SkeletonAnimation>().skeleton.r = 0;
			GetComponent<SkeletonAnimation> ().skeleton.g = 1;
			GetComponent<SkeletonAnimation> ().skeleton.b = 0.55f;
			poisonTicks++;
		}else{
			GetComponent<SkeletonAnimation> ().skeleton.r = 1;
			GetComponent<SkeletonAnimation> ().skeleton.g = 1;
			GetComponent<SkeletonAnimation> ().skeleton.b = 1;
			checkFire = 0;
		}
		if (healthMax <= 0)
		{
			checkDeath = true;
			Destroy(gameObject, 2);
			deathEnemy();
		}
	}

	/// <summary>
	/// A hit starts a slow unless the enemy is frozen; the freeze roll below is separate and can
	/// land on the same hit.
	/// </summary>
	public void hit_damage_Bow_Ice(){
		if (!checkdongbang) {
			StartCoroutine (ChangeSpeed_Ice());
		}
		if (UpgradeEffBow3 > 0) {
			int chance = Random.Range (0, 100);
			// Only with an ice-effect upgrade, 20% of ice hits freeze the enemy for 4 seconds and
			// then deal dameIce.
			if (chance < 20) {
				StartCoroutine (MinusHealth_Enemy());
			}
		}
	}

	/// <summary>
	/// One-off fire damage called from outside this class; its text appears 0.8 units higher than
	/// the burn ticks.
	/// </summary>
	public void EffOfFire_Enemy(int eff){
		if (!checkDeath) {
			healthMax -= eff;
			GameObject red =(GameObject)Instantiate(systemBlood, transform.position + new Vector3 (0, 0.8f, 0), Quaternion.identity);
			red.GetComponent<TextMeshDamage> ().Blood = eff;
			red.GetComponent<TextMeshDamage> ().a = RedData;
			red.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
		}
		if (healthMax <= 0)
		{
			checkDeath = true;
			Destroy(gameObject, 2);
			deathEnemy();
		}
	}

	/// <summary>
	/// Nothing limits the sum, so repeated healing can raise health above its starting value.
	/// </summary>
	public void IncreaseHealthEnemy(int health){
		healthMax += health;
		GameObject healText=(GameObject)Instantiate(systemBlood, transform.position,Quaternion.identity);
		healText.GetComponent<TextMeshDamage> ().Blood = health;
		healText.GetComponent<TextMeshDamage> ().a = GreenData;
		healText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
	}

	/// <summary>
	/// Heals each AllEnemy entry within 1.5 units of 3D distance by addhealth, and the healer
	/// itself counts at distance 0. Every entry must carry an Enemy component. It writes the
	/// distance field, which Update recomputes on its next pass once _target is set.
	/// </summary>
	void Buffhealth(){
		for(int i=0 ;i<GameManager.GetInstance().AllEnemy.Count;i++){
			distance=Vector3.Distance(transform.position, GameManager.GetInstance().AllEnemy[i].transform.position);
			if(distance<1.5f){
				GameManager.GetInstance ().AllEnemy [i].gameObject.GetComponent<Enemy> ().IncreaseHealthEnemy (addhealth);
			}
		}
	}

	/// <summary>
	/// Public entry that stops the enemy and its animation for 6 s through changeSpeed.
	/// </summary>
	public void EnemyIdle(){
		StartCoroutine (changeSpeed());
	}

	/// <summary>
	/// Freezes the enemy for 4 s, then deals dameIce. With Spine TimeScale at 0 the animation
	/// stops, so no attack events fire and the enemy deals no damage while frozen. The ice effect
	/// is spawned only when the enemy isn't already frozen, and it follows the enemy as a child
	/// until it is destroyed at 4 s.
	/// </summary>
	IEnumerator MinusHealth_Enemy()
	{
		speed = 0;
		speed1 = 0;
		if(!checkdongbang){GameObject whiteIce = (GameObject)Instantiate (effofskillIce, new Vector3 (transform.position.x, transform.position.y + 0.6f, 0), Quaternion.identity);
			whiteIce.gameObject.transform.parent = transform;
			Destroy (whiteIce, 4);
		}
		checkdongbang = true;
		GetComponent<SkeletonAnimation> ().state.TimeScale=0;
		yield return new WaitForSeconds (4);
		// If a second freeze starts during the first, each coroutine deals dameIce after its own 4
		// s. The first to finish clears checkdongbang and restores speed.
		healthMax -= dameIce;
		GetComponent<Collider2D> ().enabled = true;
		GetComponent<SkeletonAnimation> ().state.TimeScale=1;
		GameObject blood =(GameObject)Instantiate(systemBlood, transform.position, Quaternion.identity);
		blood.GetComponent<TextMeshDamage> ().Blood = dameIce;
		blood.GetComponent<TextMeshDamage> ().a = BlueData;
		blood.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
		speed=SpeedStart;
		speed1=SpeedStart1;
		checkdongbang = false;
		if (healthMax <= 0)
		{
			checkDeath = true;
			Destroy(gameObject, 2);
			deathEnemy();
		}
	}

	/// <summary>
	/// Stops movement and animation for 6 s, then restores the stage-adjusted speeds.
	/// </summary>
	IEnumerator changeSpeed(){
		speed = 0;
		speed1 = 0;
		GetComponent<SkeletonAnimation> ().state.TimeScale=0;
		yield return new WaitForSeconds (6);
		GetComponent<SkeletonAnimation> ().state.TimeScale=1;
		speed = SpeedStart;
		speed1 = SpeedStart1;
	}

	/// <summary>
	/// Zeroes current_time 0.5 s after a type 7 summon or type 8 heal event, which starts that
	/// type's special-attack cooldown again.
	/// </summary>
	IEnumerator refeshTime(){
		yield return new WaitForSeconds (0.5f);
		current_time=0;
	}


	/// <summary>
	/// Example: level 2 turns SpeedStart 0.8 into 0.56 and tints the skeleton blue for 3 s. The
	/// white tint always comes back at the end, which also clears a poison tint until the next
	/// poison tick sets it again. Speed is restored only when the enemy isn't frozen.
	/// </summary>
	IEnumerator ChangeSpeed_Ice()
	{
		speed = SpeedStart*EffIceBow;
		speed1 = SpeedStart1*EffIceBow;
		GetComponent<SkeletonAnimation>().skeleton.r = 0;
		GetComponent<SkeletonAnimation>().skeleton.g = 0.8f;
		GetComponent<SkeletonAnimation>().skeleton.b = 1;
		yield return new WaitForSeconds (Time_Ice);
		GetComponent<SkeletonAnimation>().skeleton.r = 1;
		GetComponent<SkeletonAnimation>().skeleton.g = 1;
		GetComponent<SkeletonAnimation>().skeleton.b = 1;
		if (!checkdongbang) {
			speed = SpeedStart;
			speed1 = SpeedStart1;
		}
	}

	/// <summary>
	/// Spawns BulletBoss3 at the child named attack after a 0.5 s delay.
	/// </summary>
	IEnumerator InstanceBullet(){
		yield return new WaitForSeconds (0.5f);
		Instantiate(BulletBoss3, transform.Find("attack").transform.position, Quaternion.identity);
	}

	/// <summary>
	/// Maps the wall level to damage reflected onto this enemy: 1 is 100, 2 is 150, 3 is 200 and 4
	/// is 300. Level 0 still shows a 0 text, and any other level does nothing.
	/// </summary>
	void redamage()
	{
		switch (wall)
		{
			case 0: phandam(0);
				break;
			case 1: phandam(100);
				break;
			case 2: phandam(150);
				break;
			case 3: phandam(200);
				break;
			case 4: phandam(300);
				break;
			default: break;
		}
	}
    /// <summary>
    /// Public so other code can apply reflected damage too. Like every damage path, it finishes
    /// with the death check.
    /// </summary>
    public void phandam(int dam)
    {
        healthMax -= dam;
		GameObject reflectText =(GameObject)Instantiate(systemBlood, transform.position, Quaternion.identity);
		reflectText.GetComponent<TextMeshDamage> ().Blood = dam;
		reflectText.GetComponent<TextMeshDamage> ().a = WhiteData;
		reflectText.GetComponent<Rigidbody2D>().AddForce(Vector2.up*30);
		if (healthMax <= 0)
		{
			checkDeath = true;
			Destroy(gameObject, 2);
			deathEnemy();
		}
    }

    /// <summary>
    /// isDie lets this run once, however many damage paths report death. Score is added only on
    /// stage 51, from 5 for type 0 up to 400 for type 13. Every type plays a die sound and
    /// schedules its destruction 0.6 to 2 s later.
    /// </summary>
    void deathEnemy()
    {
        if (!isDie)
        {
            isDie = true;
            switch (TypeOfEnemy)
            {
                case 0:
                    if (GameManager.GetInstance().stage == 51)
                    {
                        GameManager.GetInstance().Score += 5;
                    }
                    Audio.Instance.PlayEnemy1Die();
                    Destroy(gameObject, 0.8f);
                    break;
                case 1:
                    if (GameManager.GetInstance().stage == 51)
                    {
                        GameManager.GetInstance().Score += 10;
                    }
                    Audio.Instance.PlayEnemy1Die();
                    Destroy(gameObject, 0.6f);
                    break;
                case 2:
                    if (GameManager.GetInstance().stage == 51)
                    {
                        GameManager.GetInstance().Score += 15;
                    }
                    Audio.Instance.PlayEnemy2Die();
                    Destroy(gameObject, 0.6f);
                    break;
                case 3:
                    if (GameManager.GetInstance().stage == 51)
                    {
                        GameManager.GetInstance().Score += 18;
                    }
                    Audio.Instance.PlayEnemy3Die();
                    Destroy(gameObject, 0.8f);
                    break;
                case 4:
                    if (GameManager.GetInstance().stage == 51)
                    {
                        GameManager.GetInstance().Score += 25;
                    }
                    Audio.Instance.PlayEnemy3Die();
                    Destroy(gameObject, 1.1f);
                    break;
                case 5:
                    if (GameManager.GetInstance().stage == 51)
                    {
                        GameManager.GetInstance().Score += 30;
                    }
                    Audio.Instance.PlayEnemy3Die();
                    Destroy(gameObject, 1.1f);
                    break;
                case 6:
                    if (GameManager.GetInstance().stage == 51)
                    {
                        GameManager.GetInstance().Score += 35;
                    }
                    Audio.Instance.PlayEnemy3Die();
                    Destroy(gameObject, 1.1f);
                    break;
                case 7:
                    if (GameManager.GetInstance().stage == 51)
                    {
                        GameManager.GetInstance().Score += 30;
                    }
                    Audio.Instance.PlayEnemy3Die();
                    Destroy(gameObject, 1.1f);
                    break;
                case 8:
                    if (GameManager.GetInstance().stage == 51)
                    {
                        GameManager.GetInstance().Score += 35;
                    }
                    Audio.Instance.PlayEnemy3Die();
                    Destroy(gameObject, 1.1f);
                    break;
                case 9:
                    if (GameManager.GetInstance().stage == 51)
                    {
                        GameManager.GetInstance().Score += 80;
                    }
                    Audio.Instance.PlayEnemy3Die();
                    Destroy(gameObject, 1.5f);
                    break;
                case 10:
                    if (GameManager.GetInstance().stage == 51)
                    {
                        GameManager.GetInstance().Score += 100;
                    }
                    Audio.Instance.PlayEnemy3Die();
                    Destroy(gameObject, 2.0f);
                    break;
                case 11:
                    if (GameManager.GetInstance().stage == 51)
                    {
                        GameManager.GetInstance().Score += 200;
                    }
                    Audio.Instance.PlayEnemy3Die();
                    Destroy(gameObject, 2.0f);
                    break;
                case 12:
                    if (GameManager.GetInstance().stage == 51)
                    {
                        GameManager.GetInstance().Score += 300;
                    }
                    Audio.Instance.PlayEnemy3Die();
                    Destroy(gameObject, 2.0f);
                    break;
                case 13:
                    if (GameManager.GetInstance().stage == 51)
                    {
                        GameManager.GetInstance().Score += 400;
                    }
                    Audio.Instance.PlayEnemy3Die();
                    Destroy(gameObject, 2.0f);
                    break;
            }
        }
    }
}

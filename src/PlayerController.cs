/*
 * Turns left-mouse input into bow shots: holding the button plays the attack animation and turns
 * the people object toward the cursor every frame, and releasing it plays the hold animation and
 * launches arrows from attackPoint toward the cursor. The arrow prefab comes from GameManager's
 * SelectBow, and the number of arrows (one, two or three) comes from the upgrade level copied from
 * VariableSave in Start. Each arrow gets one push of 600 along its direction on the release frame.
 * Press and release only count when the camera ray under the cursor hits no 3D collider, and
 * nothing runs while GameManager.isPause is true.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour 
{
	/// <summary>
	/// Prefabs for the four shot types: the switch on SelectBow picks bow for 1, bowFire for 2,
	/// bowPoison for 3 and bowIce for 4. Each needs a Rigidbody2D, because force is added to it
	/// right after spawning.
	/// </summary>
	public GameObject bow;
	public GameObject bowFire;
	public GameObject bowPoison;
	public GameObject bowIce;
	
	/// <summary>
	/// Cursor position in world space, refreshed while the button is held and on release; mousex
	/// and mousey hold the raw screen coordinates it is built from.
	/// </summary>
	private Vector3 mouseposition;
	private float mousex;
	private float mousey;

	/// <summary>
	/// Object that LookAtPos turns toward the cursor; its local x axis is the one that ends up
	/// facing the target.
	/// </summary>
	public GameObject people;
	/// <summary>
	/// Spawn point of every arrow. Shot directions are measured from here, while the spawn rotation
	/// angle is measured from this object's own transform.
	/// </summary>
	public GameObject attackPoint;

	/// <summary>
	/// Upgrade level read once in Start: 0 fires one arrow, 1 to 2 fire two, and 3 to 4 fire three.
	/// Later changes to VariableSave.upgradePlayer3 are not seen until Start runs again.
	/// </summary>
	private int upgradePlayer3;

	void Start () 
	{
		upgradePlayer3 = VariableSave.upgradePlayer3;
		// Clears the shared pause flag, so Update accepts input as soon as this object starts.
		GameManager.isPause = false;
	}
	void Update () 
	{
		if(GameManager.isPause == false)
		{
			RaycastHit hit;  
			// Ray from the main camera through the cursor, used only by the 3D Physics.Raycast
			// checks below; colliders that exist only in 2D physics do not block it.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);  

			// Press and release both need the ray to hit nothing, so clicks over a 3D collider
			// neither start the attack animation nor fire. If the button goes down and up within
			// one frame, only this branch runs and no arrow is fired.
			if (Input.GetMouseButtonDown(0) && !Physics.Raycast(ray, out hit))
			{
				this.gameObject.GetComponentInChildren<SkeletonAnimation>().AnimationName = "attack";
				
			}
			else if(Input.GetMouseButtonUp(0) && !Physics.Raycast(ray, out hit))
			{
				// The hold animation is set before firing, and the shot aims at where the cursor
				// is on the release frame.
				this.gameObject.GetComponentInChildren<SkeletonAnimation>().AnimationName = "hold";
				
				mousex = Input.mousePosition.x;
				mousey = Input.mousePosition.y;
				
				// With a depth of 0 and an orthographic camera, x and y follow the cursor and z
				// equals the camera's z; only x and y feed the angles below.
				mouseposition = Camera.main.ScreenToWorldPoint(new Vector3(mousex,mousey,0));

				LookAtPos(mouseposition);

				// Angle from the player's transform to the cursor, in degrees measured from +x
				// toward +y. Every arrow spawned below, spread ones included, gets this same z
				// rotation.
				Vector3 objectPos = mouseposition - transform.position;
				float angle = Mathf.Atan2(objectPos.y, objectPos.x) * Mathf.Rad2Deg;   
				// The sound plays before the bow and upgrade checks, so it plays even when no
				// branch spawns an arrow, for example when SelectBow is outside 1 to 4 or the
				// upgrade level is below 0 or above 4.
				Audio.Instance.PlayArrow();

				// All four cases share the same shape and differ only in the prefab, so a change
				// to spread, force or count has to be made in each one.
				switch(GameManager.GetInstance().SelectBow)
				{
				case 1:
				{
					if(upgradePlayer3 == 0)
					{
					// Spawned at attackPoint with the player-to-cursor rotation; the force
					// direction is then worked out from the arrow's own position.
					GameObject Arrow = (GameObject)Instantiate(bow, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
	
					Vector3 difference = mouseposition - Arrow.transform.position;
					float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - 90f;
					// Rotating (0,1) about z by rotationZ gives the unit vector at the cursor's
					// angle, which is why 90 is subtracted above. Example: a cursor straight to
					// the right of attackPoint gives atan2 = 0, rotationZ = -90, and a result of
					// (1,0,1).
					Vector3 newWeaponDir = Quaternion.AngleAxis(rotationZ, Vector3.forward) * new Vector3(0,1,1);
					// AddForce on a Rigidbody2D takes a Vector2, so the z of 1 is dropped and the
					// push is 600 along the aim, in the default force mode, applied once at spawn.
					Arrow.GetComponent<Rigidbody2D>().AddForce(newWeaponDir*600);
					}
					else if(upgradePlayer3 > 0 && upgradePlayer3 < 3)
					{
						// Both copies start at the same point with the same rotation; only their
						// forces differ.
						GameObject Arrow = (GameObject)Instantiate(bow, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						GameObject Arrow1 = (GameObject)Instantiate(bow, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						
						Vector3 difference = mouseposition - Arrow.transform.position;
						float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - 90f; 
						// The second arrow is turned 15 degrees further about z than the aimed
						// one. With the cursor to the right, rotationZ becomes -75 and its force
						// is about (580, 155).
						float roX = rotationZ + 15;
						Vector3 newWeaponDir = Quaternion.AngleAxis(rotationZ, Vector3.forward) * new Vector3(0,1,1);
						Vector3 newWeaponDir1 = Quaternion.AngleAxis(roX, Vector3.forward) * new Vector3(0,1,1);
						Arrow.GetComponent<Rigidbody2D>().AddForce(newWeaponDir*600);
						Arrow1.GetComponent<Rigidbody2D>().AddForce(newWeaponDir1*600);
					}
					else if(upgradePlayer3 >= 3 && upgradePlayer3 < 5)
					{
						GameObject Arrow = (GameObject)Instantiate(bow, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						GameObject Arrow1 = (GameObject)Instantiate(bow, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						GameObject Arrow2 = (GameObject)Instantiate(bow, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						
						Vector3 difference = mouseposition - Arrow.transform.position;
						float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - 90f; 
						float roX1 = rotationZ + 15;
						// The third arrow mirrors the second at -15 degrees, which gives a fan of
						// three centred on the aim.
						float roX2 = rotationZ - 15;
						Vector3 newWeaponDir = Quaternion.AngleAxis(rotationZ, Vector3.forward) * new Vector3(0,1,1);
						Vector3 newWeaponDir1 = Quaternion.AngleAxis(roX1, Vector3.forward) * new Vector3(0,1,1);
						Vector3 newWeaponDir2 = Quaternion.AngleAxis(roX2, Vector3.forward) * new Vector3(0,1,1);
						Arrow.GetComponent<Rigidbody2D>().AddForce(newWeaponDir*600);
						Arrow1.GetComponent<Rigidbody2D>().AddForce(newWeaponDir1*600);
						Arrow2.GetComponent<Rigidbody2D>().AddForce(newWeaponDir2*600);
					}
				}break;

				// Same shot pattern as case 1, using the fire prefab.
				case 2:
				{
					if(upgradePlayer3 == 0)
					{
						GameObject ArrowFire = (GameObject)Instantiate(bowFire, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						
						Vector3 difference = mouseposition - ArrowFire.transform.position;
						float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - 90f;
						Vector3 newWeaponDir = Quaternion.AngleAxis(rotationZ, Vector3.forward) * new Vector3(0,1,1);
						ArrowFire.GetComponent<Rigidbody2D>().AddForce(newWeaponDir*600);
					}
					else if(upgradePlayer3 > 0 && upgradePlayer3 < 3)
					{
						GameObject ArrowFire = (GameObject)Instantiate(bowFire, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						GameObject ArrowFire1 = (GameObject)Instantiate(bowFire, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						
						Vector3 difference = mouseposition - ArrowFire.transform.position;
						float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - 90f; 
						float roX = rotationZ + 15;
						Vector3 newWeaponDir = Quaternion.AngleAxis(rotationZ, Vector3.forward) * new Vector3(0,1,1);
						Vector3 newWeaponDir1 = Quaternion.AngleAxis(roX, Vector3.forward) * new Vector3(0,1,1);
						ArrowFire.GetComponent<Rigidbody2D>().AddForce(newWeaponDir*600);
						ArrowFire1.GetComponent<Rigidbody2D>().AddForce(newWeaponDir1*600);
					}
					else if(upgradePlayer3 >= 3 && upgradePlayer3 < 5)
					{
						GameObject ArrowFire = (GameObject)Instantiate(bowFire, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						GameObject ArrowFire1 = (GameObject)Instantiate(bowFire, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						GameObject ArrowFire2 = (GameObject)Instantiate(bowFire, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						
						Vector3 difference = mouseposition - ArrowFire.transform.position;
						float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - 90f; 
						float roX1 = rotationZ + 15;
						float roX2 = rotationZ - 15;
						Vector3 newWeaponDir = Quaternion.AngleAxis(rotationZ, Vector3.forward) * new Vector3(0,1,1);
						Vector3 newWeaponDir1 = Quaternion.AngleAxis(roX1, Vector3.forward) * new Vector3(0,1,1);
						Vector3 newWeaponDir2 = Quaternion.AngleAxis(roX2, Vector3.forward) * new Vector3(0,1,1);
						ArrowFire.GetComponent<Rigidbody2D>().AddForce(newWeaponDir*600);
						ArrowFire1.GetComponent<Rigidbody2D>().AddForce(newWeaponDir1*600);
						ArrowFire2.GetComponent<Rigidbody2D>().AddForce(newWeaponDir2*600);
					}
				}break;

				// Same shot pattern as case 1, using the poison prefab.
				case 3:
				{
					if(upgradePlayer3 == 0)
					{
						GameObject ArrowPoison = (GameObject)Instantiate(bowPoison, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						
						Vector3 difference = mouseposition - ArrowPoison.transform.position;
						float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - 90f;
						Vector3 newWeaponDir = Quaternion.AngleAxis(rotationZ, Vector3.forward) * new Vector3(0,1,1);
						ArrowPoison.GetComponent<Rigidbody2D>().AddForce(newWeaponDir*600);
					}
					else if(upgradePlayer3 > 0 && upgradePlayer3 < 3)
					{
						GameObject ArrowPoison = (GameObject)Instantiate(bowPoison, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						GameObject ArrowPoison1 = (GameObject)Instantiate(bowPoison, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						
						Vector3 difference = mouseposition - ArrowPoison.transform.position;
						float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - 90f; 
						float roX = rotationZ + 15;
						Vector3 newWeaponDir = Quaternion.AngleAxis(rotationZ, Vector3.forward) * new Vector3(0,1,1);
						Vector3 newWeaponDir1 = Quaternion.AngleAxis(roX, Vector3.forward) * new Vector3(0,1,1);
						ArrowPoison.GetComponent<Rigidbody2D>().AddForce(newWeaponDir*600);
						ArrowPoison1.GetComponent<Rigidbody2D>().AddForce(newWeaponDir1*600);
					}
					else if(upgradePlayer3 >= 3 && upgradePlayer3 < 5)
					{
						GameObject ArrowPoison = (GameObject)Instantiate(bowPoison, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						GameObject ArrowPoison1 = (GameObject)Instantiate(bowPoison, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						GameObject ArrowPoison2 = (GameObject)Instantiate(bowPoison, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						
						Vector3 difference = mouseposition - ArrowPoison.transform.position;
						float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - 90f; 
						float roX1 = rotationZ + 15;
						float roX2 = rotationZ - 15;
						Vector3 newWeaponDir = Quaternion.AngleAxis(rotationZ, Vector3.forward) * new Vector3(0,1,1);
						Vector3 newWeaponDir1 = Quaternion.AngleAxis(roX1, Vector3.forward) * new Vector3(0,1,1);
						Vector3 newWeaponDir2 = Quaternion.AngleAxis(roX2, Vector3.forward) * new Vector3(0,1,1);
						ArrowPoison.GetComponent<Rigidbody2D>().AddForce(newWeaponDir*600);
						ArrowPoison1.GetComponent<Rigidbody2D>().AddForce(newWeaponDir1*600);
						ArrowPoison2.GetComponent<Rigidbody2D>().AddForce(newWeaponDir2*600);
					}
				}break;

				// Same shot pattern as case 1, using the ice prefab.
				case 4:
				{
					if(upgradePlayer3 == 0)
					{
						GameObject ArrowIce = (GameObject)Instantiate(bowIce, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						
						Vector3 difference = mouseposition - ArrowIce.transform.position;
						float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - 90f;
						Vector3 newWeaponDir = Quaternion.AngleAxis(rotationZ, Vector3.forward) * new Vector3(0,1,1);
						ArrowIce.GetComponent<Rigidbody2D>().AddForce(newWeaponDir*600);
					}
					else if(upgradePlayer3 > 0 && upgradePlayer3 < 3)
					{
						GameObject ArrowIce = (GameObject)Instantiate(bowIce, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						GameObject ArrowIce1 = (GameObject)Instantiate(bowIce, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						
						Vector3 difference = mouseposition - ArrowIce.transform.position;
						float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - 90f; 
						float roX = rotationZ + 15;
						Vector3 newWeaponDir = Quaternion.AngleAxis(rotationZ, Vector3.forward) * new Vector3(0,1,1);
						Vector3 newWeaponDir1 = Quaternion.AngleAxis(roX, Vector3.forward) * new Vector3(0,1,1);
						ArrowIce.GetComponent<Rigidbody2D>().AddForce(newWeaponDir*600);
						ArrowIce1.GetComponent<Rigidbody2D>().AddForce(newWeaponDir1*600);
					}
					else if(upgradePlayer3 >= 3 && upgradePlayer3 < 5)
					{
						GameObject ArrowIce = (GameObject)Instantiate(bowIce, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						GameObject ArrowIce1 = (GameObject)Instantiate(bowIce, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						GameObject ArrowIce2 = (GameObject)Instantiate(bowIce, attackPoint.transform.position, Quaternion.Euler(0f, 0f, angle));
						
						Vector3 difference = mouseposition - ArrowIce.transform.position;
						float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - 90f; 
						float roX1 = rotationZ + 15;
						float roX2 = rotationZ - 15;
						Vector3 newWeaponDir = Quaternion.AngleAxis(rotationZ, Vector3.forward) * new Vector3(0,1,1);
						Vector3 newWeaponDir1 = Quaternion.AngleAxis(roX1, Vector3.forward) * new Vector3(0,1,1);
						Vector3 newWeaponDir2 = Quaternion.AngleAxis(roX2, Vector3.forward) * new Vector3(0,1,1);
						ArrowIce.GetComponent<Rigidbody2D>().AddForce(newWeaponDir*600);
						ArrowIce1.GetComponent<Rigidbody2D>().AddForce(newWeaponDir1*600);
						ArrowIce2.GetComponent<Rigidbody2D>().AddForce(newWeaponDir2*600);
					}
				}break;
				}
			}
			
			// Runs every frame the button is down, including the press frame. Unlike the branches
			// above, it has no raycast check, so the body keeps tracking the cursor over colliders
			// too. It is false on the release frame, which is handled above.
			if(Input.GetMouseButton(0))
			{
				this.gameObject.GetComponentInChildren<SkeletonAnimation>().AnimationName = "attack";
				mousex = Input.mousePosition.x;
				mousey = Input.mousePosition.y;
				
				mouseposition = Camera.main.ScreenToWorldPoint(new Vector3(mousex,mousey,0));

				LookAtPos(mouseposition);
			}
		}
	}

	void LookAtPos(Vector3 posToLook)
	{
		// Aim is measured from people's position, not from attackPoint or this transform.
		Vector3 difference = new Vector3(posToLook.x, posToLook.y, posToLook.z) - people.transform.position;
		// There is no -90 offset here, unlike the arrow direction, so the rotation points people's
		// local +x axis at the target.
		float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
		Quaternion From = Quaternion.AngleAxis(rotationZ, Vector3.forward);
		// The blend starts from people's current rotation. Slerp clamps t to 1, so whenever deltaTime
		// is 0.01 or more (100 fps or below) the turn snaps fully in one frame.
		people.transform.rotation = Quaternion.Slerp(people.transform.rotation, From, Time.deltaTime * 100);
	}
}

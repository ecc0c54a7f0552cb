/*
 * Sets a tower's damage from the saved tower level and deals that damage to enemies entering its
 * trigger. When clicked, it plays an attack animation for 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class AttackOfTower : MonoBehaviour {

    public GameObject attackTower;
    int key_tower;
    int damage;

    void Start()
    {
        key_tower = VariableSave.key_tower;
        // Level 0 hides the attack object and leaves damage at 0; levels 1 to 4 give 300, 500, 800
        // and 1200, and any other value also keeps damage at 0.
        switch (key_tower)
        {
            case 0:
				attackTower.SetActive (false);
                break;
            case 1:
				damage = 300;            
                break;
            case 2:
				damage = 500;           
                break;
            case 3:
				damage = 800;            
                break;
            case 4:
				damage = 1200;            
                break;        
        }
    }

	void Update()
	{

	}

	void OnClickAttackOfTower()
	{
		StartCoroutine(TimeAttack());
	}

	IEnumerator TimeAttack()
	{
		attackTower.SetActive (false);
		this.gameObject.GetComponent<SkeletonAnimation>().AnimationName = "attack";
		yield return new WaitForSeconds (1.5f);
		this.gameObject.GetComponent<SkeletonAnimation>().AnimationName = "dung im";

	}

	void OnTriggerEnter2D(Collider2D target){

		if(target.gameObject.tag == "Enemy"){
			target.gameObject.GetComponent<Enemy>().hit_damage_Bow(damage);     		    
		}
	}

}

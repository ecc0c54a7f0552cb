using UnityEngine;

/// <summary>
/// An enemy's missile (tag Bullet). Arrows can shoot it down; it hurts the tower or the wall that it touches and
/// is gone.
/// </summary>
public class BulletOfEnemy : MonoBehaviour
{
    public int health;
    public int damage;

    public void hit_dame_bow(int dame)
    {
        health -= dame;
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Tower")
        {
            target.gameObject.GetComponent<TowerManager>().get_dameEnemy(damage);
            Destroy(gameObject);
        }
        else if (target.gameObject.tag == "Wall")
        {
            target.gameObject.GetComponent<WallManager>().get_hit_enemy(damage);
            Destroy(gameObject);
        }
    }
}

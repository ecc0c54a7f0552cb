/*
 * Gives the wall health based on the saved wall level and shrinks its clipped health-bar sprite as
 * enemies hit it, destroying the wall at zero health.
 */
using UnityEngine;

public class WallManager : MonoBehaviour {
    private int wall;
    private int healthWall;
    public tk2dClippedSprite healthWallClip;
    private int startHealth;
    void Start () {
        // Level 0 removes the wall, and levels 1 to 4 give 2000 to 5000 health.
        wall = VariableSave.key_Wall;
        switch (wall) {
            case 0:
                Destroy(this.gameObject);
                break;
            case 1:
                healthWall = 2000;
                break;
            case 2:
                healthWall = 3000;
                break;
            case 3:
                healthWall = 4000;
                break;
            case 4:
                healthWall = 5000;
                break;
        }
        startHealth = healthWall;
    }
    void Update () {
	    
	}
    public void get_hit_enemy(int dame) {
        healthWall = healthWall - dame;
        // Shifts the clip left by the damage divided by starting health; for example, a 500 hit at
        // 2000 starting health subtracts 0.25.
        healthWallClip.ClipRect = new Rect(healthWallClip.ClipRect.x - (float)dame / startHealth, 0, 1, 1);
        if (healthWall <= 0)
            Destroy(this.gameObject);
    }
}

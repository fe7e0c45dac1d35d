/*
 * Absorbs one shot: a player or enemy bullet clone hitting the barrier destroys both the bullet
 * and the barrier.
 */
using UnityEngine;

public class BarrierController : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "EnemyBullet(Clone)" || col.gameObject.name == "Bullet(Clone)")
        {
            Destroy(col.gameObject);
            Destroy(gameObject);
        }
    }
}

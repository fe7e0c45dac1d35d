/*
 * Moves a player bullet upward at 15 units per second and destroys it once it passes y = 100.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{
    private float bulletSpeed = 15f;

    private void Update()
    {
        if (transform.position.y > 100f)
        {
            Destroy(gameObject);
        }

        transform.Translate(new Vector2(0, bulletSpeed * Time.deltaTime));
    }
}

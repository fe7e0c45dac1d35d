/*
 * Slides the player along the Horizontal input axis and spawns a bullet at its position when space
 * is pressed. The player is destroyed together with any enemy bullet that hits it.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float speed = 20f;
    public GameObject bulletPrefab;

    private void Update()
    {
        if (gameObject== null)
        {
            Debug.Log("Ded");
        }

        Vector3 dir = new Vector3(Input.GetAxis("Horizontal"), 0, 0);
        // Scaling by deltaTime makes speed a rate in units per second.
        transform.position += dir * speed * Time.deltaTime;

        if (Input.GetKeyDown("space"))
        {
            Instantiate(bulletPrefab, transform.position, transform.rotation);
        }
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "EnemyBullet(Clone)")
        {
            Destroy(col.gameObject);
            Destroy(gameObject);
        }
    }
}

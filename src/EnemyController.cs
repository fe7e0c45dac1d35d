/*
 * Marches an enemy sideways in steps on a coroutine, dropping a row and reversing at intervals. It
 * fires at random and is destroyed along with any player bullet that hits it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    public GameObject bulletPrefab;

    private float interval = 0.75f;

    private float speed = 1f;

    private int odds = 10;

    private float time;

    private void Start()
    {
        StartCoroutine(Move());
    }

    public IEnumerator Move()
    {
        while (true)
        {
            yield return new WaitForSeconds(interval);
            time += interval;
            // The value is truncated to 0 to 9, and 10 only when the range returns its maximum, so
            // a shot fires on roughly one tick in ten.
            int isShot = (int) Random.Range(0f, odds);

            // Each 0.75 s tick adds to time. On the eleventh tick (8.25 s) the enemy drops one
            // unit instead of stepping sideways, so it makes ten sideways steps per row.
            if (time == interval * 11)
            {
                transform.Translate(new Vector2(0, -1f));
                speed = -speed;
                time = 0f;
            }
            else
            {
                transform.Translate(new Vector2(speed, 0));
            }

            if (isShot == 1)
            {
                Instantiate(bulletPrefab, transform.position, transform.rotation);
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "Bullet(Clone)")
        {
            Destroy(col.gameObject);
            Destroy(gameObject);
        }
    }

}

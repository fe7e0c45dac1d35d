/*
 * Spawns rows of enemy prefabs at start, parented under this object, with one row for each
 * NumOfEnimies and row j using enemyies[j].
 */
using UnityEngine;

public class SpawnController : MonoBehaviour
{
    public static int NumOfEnimies = 1;
    public Transform[] enemyies = new Transform[7];

    void Start()
    {
        float x = -8.5f;
        float y = 21f;
        for (int j = 0; j < NumOfEnimies; j++)
        {
            // The first row runs from x = -8.5 to -1, placing six enemies. Later rows restart at
            // -9 (also six), each 2 units lower.
            while (x < 0)
            {
                Instantiate(enemyies[j], new Vector3(x, y, 1), Quaternion.identity).SetParent(gameObject.transform);
                x += 1.5f;
            }
            x = -9;
            y -= 2f;
        }
    }
}

/*
 * Start lays a grid of walls mazeSize cells a side, scaled by cellWidth from the spawner's
 * position and parented to it. It then places activeEnemies copies of the enemy prefab in random
 * cells, which may repeat.
 */
using UnityEngine;

// Builds a maze of mazeSize cells a side, and places the enemies
public class MazeSpawner : MonoBehaviour
{
    public GameObject wallPrefab;
    public GameObject enemyPrefab;
    public float cellWidth = 4f;

    // Each cell opens to its Right or Front, so one path reaches every cell
    void Start()
    {
        int size = (int)VariableManger.mazeSize;
        for (int x = 0; x < size; x++)
        {
            for (int z = 0; z < size; z++)
            {
                // The last column always opens Front and the last row Right, so the outer right
                // and front edges are walled, and the last cell gets both. With the left and back
                // edges that makes (size + 1)² walls, e.g. 361 for size 18.
                Direction opening = x == size - 1 && z == size - 1 ? Direction.Start
                    : x == size - 1 || (z < size - 1 && Random.value < 0.5f) ? Direction.Front : Direction.Right;
                if (opening != Direction.Right)
                    Wall(x + 0.5f, z);
                if (opening != Direction.Front)
                    Wall(x, z + 0.5f);
                if (x == 0)
                    Wall(-0.5f, z);
                if (z == 0)
                    Wall(x, -0.5f);
            }
        }

        for (int i = 0; i < VariableManger.activeEnemies; i++)
        {
            Instantiate(enemyPrefab, Cell((int)(Random.value * size), (int)(Random.value * size)), enemyPrefab.transform.rotation);
        }
    }

    void Wall(float x, float z)
    {
        Instantiate(wallPrefab, Cell(x, z), transform.rotation).transform.SetParent(transform);
    }

    Vector3 Cell(float x, float z)
    {
        return transform.position + new Vector3(x, 0f, z) * cellWidth;
    }
}

using UnityEngine;

/// <summary>
/// Spawns one enemy every spawnInterval seconds at a random X between the min and max, at a fixed
/// height.
/// </summary>
public class enemnyspawner : MonoBehaviour
{
    public GameObject enemyPrefab;       // The prefab of the enemy to spawn
    public float spawnInterval = 2f;     // Time between spawns (in seconds)
    public float spawnHeight = 10f;      // Y position where the enemy will spawn (outside the top edge)
    public float minXPosition = -5f;     // Minimum X position where the enemy will spawn
    public float maxXPosition = 5f;      // Maximum X position where the enemy will spawn

    private float spawnTimer;            // Time tracker for spawning

    void Update()
    {
        // Track time elapsed since the last spawn
        spawnTimer += Time.deltaTime;

        // Check if enough time has passed to spawn a new enemy
        if (spawnTimer >= spawnInterval)
        {
            SpawnEnemy();
            // Resetting to zero rather than subtracting the interval drops the overshoot, so
            // spawns drift slightly later than spawnInterval on uneven frames.
            spawnTimer = 0f;  // Reset the spawn timer
        }
    }

    void SpawnEnemy()
    {
        // Check if the prefab is assigned
        if (enemyPrefab == null)
        {
            Debug.LogError("Enemy prefab is not assigned!");
            // The timer still resets, so a missing prefab logs once per interval instead of every
            // frame.
            return;
        }

        // Randomize the X position where the enemy will spawn
        float randomXPosition = Random.Range(minXPosition, maxXPosition);
        // For floats, Random.Range includes both ends. Equal min and max put every enemy in the
        // same column.
        Vector3 spawnPosition = new Vector3(randomXPosition, spawnHeight, 0f);

        // Instantiate (spawn) a new enemy at the random position above the screen
        Instantiate(enemyPrefab, spawnPosition, Quaternion.identity);
    }
}

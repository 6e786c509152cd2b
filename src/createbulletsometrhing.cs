using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// Spawns the assigned prefab at this object's position plus spawnOffset each time Space is
/// pressed. Holding the key fires only once, because wasPressedThisFrame is true for a single
/// frame.
/// </summary>
public class createbulletsometrhing : MonoBehaviour
{
    /// <summary>
    /// Start is called once before the first execution of Update after the MonoBehaviour is created.
    /// </summary>
    void Start()
    {
        
    }
    public Vector3 spawnOffset = Vector3.zero;
    public GameObject prefabToSpawn;
    void Update()
    {
        if (Keyboard.current.spaceKey.wasPressedThisFrame)
        {
            SpawnPrefab();
        }
    }
    void SpawnPrefab()
    {
        // Check if the prefab is assigned
        if (prefabToSpawn == null)
        {
            Debug.LogError("Prefab to spawn is not assigned!");
            // With no prefab assigned, every press logs this error and spawns nothing.
            return;
        }

        // Calculate the spawn position relative to the player
        Vector3 spawnPosition = transform.position + spawnOffset;

        // Spawn the prefab
        Instantiate(prefabToSpawn, spawnPosition, Quaternion.identity);
    }
}

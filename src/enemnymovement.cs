using UnityEngine;

/// <summary>
/// Drifts down at moveSpeed and removes itself after lifetime seconds, so missed enemies don't pile
/// up.
/// </summary>
public class enemnymovement : MonoBehaviour
{
    public float moveSpeed = 3f;   // Speed of the enemy
    public float lifetime = 15f;    // Time after which the enemy will disappear (default 15 seconds)

    private float elapsedTime;       // Time tracker for the enemy's lifetime


    void Start()
    {
        
    }

    /// <summary>
    /// At 3 units/s over 15 s an enemy falls about 45 units before it is destroyed.
    /// </summary>
    void Update()
    {
        // Move the enemy downward (Y-axis)
        transform.position += Vector3.down * moveSpeed * Time.deltaTime;

        // Track the elapsed time
        elapsedTime += Time.deltaTime;

        // Check if the enemy has lived for the specified lifetime
        if (elapsedTime >= lifetime)
        {
            // Destroy the enemy after the specified lifetime
            Destroy(gameObject);
        }
    }

}

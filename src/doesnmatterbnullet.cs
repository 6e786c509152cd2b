using UnityEngine;

/// <summary>
/// Moves straight up at bulletSpeed units per second and destroys itself after lifetime seconds, or
/// on touching an object tagged "enemy".
/// </summary>
public class doesnmatterbnullet : MonoBehaviour
{
    public float bulletSpeed = 10f;  // Speed of the bullet (can be set from Inspector)
    public float lifetime = 5f;      // Lifetime of the bullet (can be set from Inspector)

    private Vector3 direction = Vector3.up;  // Set the bullet to move upwards (fire upward)
    private float elapsedTime;
    private Rigidbody2D rb;  // Reference to the Rigidbody2D component (for collision handling)

    void Start()
    {
        // Ensure the bullet has a Rigidbody2D component to handle collisions
        rb = GetComponent<Rigidbody2D>();
        if (rb == null)
        {
            Debug.LogWarning("Rigidbody2D not found on bullet. Adding one now.");
            // The added body is kinematic with zero gravity, so the Update loop below stays the
            // only thing that moves the bullet.
            rb = gameObject.AddComponent<Rigidbody2D>();
            rb.gravityScale = 0f;  // Prevent the bullet from falling due to gravity
            rb.isKinematic = true; // Make it kinematic (no physics applied)
        }
    }

    /// <summary>
    /// Movement is per frame, scaled by deltaTime. At 10 units/s over a 5 s lifetime the bullet
    /// travels about 50 units before it is removed.
    /// </summary>
    void Update()
    {
        // Move the bullet upward
        transform.position += direction * bulletSpeed * Time.deltaTime;

        // Track the elapsed time for automatic destruction
        elapsedTime += Time.deltaTime;

        // Destroy the bullet after its lifetime expires
        if (elapsedTime >= lifetime)
        {
            Destroy(gameObject);
        }
    }

    // Collider-based collision detection (Trigger)
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Log to see if the collision is registered
        Debug.Log("Trigger collision with: " + collision.gameObject.name + " - Tag: " + collision.tag);

        // Check if the bullet collides with an enemy
        if (collision.CompareTag("enemy"))
        {
            // Find the killcounter script in the scene and increment the kill count
            immegrentkillcount killCounter = FindObjectOfType<immegrentkillcount>();
            // Hits still destroy both objects when no counter exists in the scene; only the tally
            // is skipped.
            if (killCounter != null)
            {
                killCounter.AddKill();  // Increment the kill count
            }

            Debug.Log("Hit enemy! Destroying bullet and enemy.");
            // Destroy both the bullet and the enemy
            Destroy(collision.gameObject); // Destroy enemy
            // Both destroys are deferred to the end of the frame, so the rest of this call still
            // runs safely.
            Destroy(gameObject);           // Destroy bullet
        }
    }

    // Non-trigger collision detection
    void OnCollisionEnter2D(Collision2D collision)
    {
        // Log to see if the collision is registered
        Debug.Log("Collision with: " + collision.gameObject.name + " - Tag: " + collision.gameObject.tag);

        // Check if the bullet collides with an enemy
        if (collision.gameObject.CompareTag("enemy"))
        {
            // Find the killcounter script in the scene and increment the kill count
            immegrentkillcount killCounter = FindObjectOfType<immegrentkillcount>();
            if (killCounter != null)
            {
                killCounter.AddKill();  // Increment the kill count
            }

            Debug.Log("Hit enemy! Destroying bullet and enemy.");
            // Destroy both the bullet and the enemy
            Destroy(collision.gameObject); // Destroy enemy
            Destroy(gameObject);           // Destroy bullet
        }
    }
}

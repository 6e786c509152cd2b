/*
 * Reads WASD each frame and sets the Rigidbody2D velocity from it, so physics moves the body
 * rather than the transform.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class movementscript : MonoBehaviour
{
    private float moveSpeed = 5f; 
    private Rigidbody2D playerRigidBody; 

    void Start()
    {
        
        playerRigidBody = gameObject.GetComponent<Rigidbody2D>(); 

        if (playerRigidBody == null)
        {
            Debug.LogError("Rigidbody2D component not found on the GameObject.");
        }
    }

    void Update()
    {
        
        // Skips input when Start found no Rigidbody2D.
        if (playerRigidBody == null) return;

        Vector2 moveValue = Vector2.zero;

        if (Keyboard.current.wKey.isPressed)
            moveValue.y += 1;
        if (Keyboard.current.sKey.isPressed)
            moveValue.y -= 1;
        if (Keyboard.current.dKey.isPressed)
            moveValue.x += 1;
        if (Keyboard.current.aKey.isPressed)
            moveValue.x -= 1;

        if (moveValue.magnitude > 0) {
            Debug.Log("Move Value: " + moveValue.ToString());
        }

        
        // Normalizing keeps diagonal speed equal: W and D give (1,1), about (0.71,0.71)
        // normalized, times 5 is speed 5; opposite keys cancel to zero, stopping the body.
        playerRigidBody.linearVelocity = moveValue.normalized * moveSpeed;
    }
}

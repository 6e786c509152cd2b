/*
 * Turns the main camera background red for 0.1 seconds on each Space press, then sets it to blue.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;


public class movingsomething : MonoBehaviour
{
    void Start()
    {
        Debug.Log("Hello, World!");
    }

    void Update()
    {
        if (Keyboard.current.spaceKey.wasPressedThisFrame)
        {
            // Each press starts a separate coroutine.
            StartCoroutine(FlashRed());
            Debug.Log("FLASH!");
        }
    }

    IEnumerator FlashRed()
    {
        Camera.main.backgroundColor = Color.red;
        yield return new WaitForSeconds(0.1f);
        // Sets blue, not the earlier colour.
        Camera.main.backgroundColor = Color.blue;
    }
}

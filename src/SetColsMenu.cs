/*
 * Copies the sprite's colour onto its material on Awake, then deactivates the object.
 */
using UnityEngine;

public class SetColsMenu : MonoBehaviour {

    void Awake()
    {
        SpriteRenderer spriteRend = GetComponent<SpriteRenderer>();
        spriteRend.material.color = spriteRend.color;

        gameObject.SetActive(false);
    }
}

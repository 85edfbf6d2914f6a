/*
 * Removes this object when the assigned key object collides with it. Any other collider is
 * ignored.
 */
using UnityEngine;

public class openDoor : MonoBehaviour
{
    [SerializeField] private GameObject key;
    private void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject == key)
        {
            Destroy(gameObject);
        }
    }
}

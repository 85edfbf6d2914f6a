/*
 * Places a hit box beside its parent based on the last W/A/S/D press. While a collider stays in
 * the trigger, it destroys enemies or breakable walls, depending on whether the player is
 * controlling another character and whether the strong enemy's extracted flag is set.
 */
using UnityEngine;

public class CheckForHitBox : MonoBehaviour
{
    ReferenceScript reference;
    void Start()
    {
        reference = GameObject.Find("GameManager").gameObject.GetComponent<ReferenceScript>();
    }

    void Update()
    {
        //facing back
        if (Input.GetKeyDown(KeyCode.W))
        {
            // Offsets are 0.6 vertically and 0.5 horizontally from the parent. The box moves only
            // on key-down frames, so it keeps the last facing.
            gameObject.transform.position = transform.parent.position + new Vector3(0f, 0.6f, 0f);
        }
        //facing front
        else if (Input.GetKeyDown(KeyCode.S))
        {
            gameObject.transform.position = transform.parent.position - new Vector3(0f, 0.6f, 0f);
        }
        //facing left
        else if (Input.GetKeyDown(KeyCode.A))
        {
            gameObject.transform.position = transform.parent.position - new Vector3(0.5f, 0f, 0f);
        }
        //facing right
        else if (Input.GetKeyDown(KeyCode.D))
        {
            gameObject.transform.position = transform.parent.position + new Vector3(0.5f, 0f, 0f);
        }
    }
    private void OnTriggerStay2D(Collider2D col)
    {
    // With no controlled character, G destroys enemies, and 2 breaks walls once the strong enemy's
    // extracted flag is true. While controlling, G breaks walls instead.
    if(reference.player.isControlling == false)
    {
        if(Input.GetKey(KeyCode.G) == true && col.gameObject.CompareTag("Enemy") == true)
        {
            Destroy(col.gameObject);
        }
        if(reference.superStrengthEnemy.testSuperStrengthEnemyExtracted == true)
        {
            if (Input.GetKey(KeyCode.Alpha2) == true && col.gameObject.CompareTag("BreakableWall") == true)
            {
                Destroy(col.gameObject);
            }
        }
    }
    else if(reference.player.isControlling == true)
    {
        if(Input.GetKey(KeyCode.G) == true && col.gameObject.CompareTag("BreakableWall") == true)
        {
           Destroy(col.gameObject);
        }
    }
    }
}

/*
 * Makes this object follow playerObj one step per physics tick, and mirrors the player's
 * invisibility by fading its own sprite.
 */
using UnityEngine;

[RequireComponent (typeof(PlayerScript))]
public class CharTwoScript : MonoBehaviour
{
    [SerializeField] private GameObject playerObj;
    [SerializeField] private float moveSpeed;
    private SpriteRenderer sr;
    private ReferenceScript reference;
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        reference = GameObject.Find("GameManager").gameObject.GetComponent<ReferenceScript>();
    }
    void FixedUpdate()
    {
        Vector2 distance = playerObj.transform.position - transform.position;

        // Stops inside 1 unit so it does not sit on the target. An offset of (3,4) has length 5,
        // so it steps along (0.6,0.8) by moveSpeed each tick.
        if(distance.magnitude >= 1)
        {
            transform.position += (Vector3)distance.normalized * moveSpeed;
        }
        P2Invis();
    }

    private void P2Invis()
    {
        if(reference.player.isInvis == true)
        {
            sr.color = new Color(255, 255, 255, 0.2f);
        }
        else if(reference.player.isInvis == false)
        {
            sr.color = Color.white;
        }
    }
}

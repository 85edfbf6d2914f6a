using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    private Rigidbody2D rb; // rb(nickname) = Rigibody2D(variable), pulling from Rigidbody2D will read anything you have connected to the Rigidbody2D.
    private Animator anim;
    private ReferenceScript reference;
    public bool isControlled;
    private Vector2 moveVec;
    [SerializeField] private float moveSpeed;
    public float currentMoveSpeed;

    public bool testEnemyExtracted;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>(); // sets up so we can reference the script at any time inside of this script.
        reference = GameObject.Find("GameManager").gameObject.GetComponent<ReferenceScript>();
        anim = GetComponent<Animator>();
    }
    void Update()
    {
        // Only the clicked enemy reads input; all enemies share the same axes, so several could
        // move together if more than one is flagged.
        if(isControlled == true) 
        {
            // Adding isControlled means we can turn the script on and off
            moveVec.x = Input.GetAxis("Horizontal"); // GetAxis("Horizontal") matches the horizontal input (increase "sensitivity (in settings -> input manager) to make more responsive)
            moveVec.y = Input.GetAxis("Vertical");
            doAnims(); 
        }
        else
        {
            // Resets the walk animation every frame while uncontrolled so a released enemy does
            // not keep walking in place.
            anim.SetBool("isMoving", false);
        }

    }
    void FixedUpdate() // 50x/second
    {
        // Normalize turns a zero vector into zero, so no input gives zero velocity; partial axis
        // input is scaled up to full speed.
        moveVec.Normalize(); // makes .7 diagonal and y .7 so that your speed is the same speed going diagnonal
        // currentMoveSpeed is zero until clicked and set back to zero by the player on release,
        // which is what stops the enemy.
        rb.velocity = moveVec*currentMoveSpeed; // sends moveVec through physics which will move the sprite!
    }

    private void OnMouseDown() // "on left mouse button down" 
    {
        // Clicking both hands control to this enemy and sets the player flag that freezes the
        // player's own movement.
        isControlled = true;
        reference.player.isControlling = true;
        currentMoveSpeed = moveSpeed;
    }
    private void OnDestroy()
    {
        // Set as the object is destroyed; later reads go through a reference to the destroyed
        // component, which still holds the field value.
        testEnemyExtracted = true;
    }
    private void doAnims()
    {
        // forward
        if(Input.GetKey(KeyCode.S) == true)
        {
            anim.SetBool("isMoving", true);
            anim.SetBool("facingForward", true);
            anim.SetBool("facingBack", false);
            anim.SetBool("facingRight", false);
            anim.SetBool("facingLeft", false);
        }
        // backward
        else if(Input.GetKey(KeyCode.W) == true)
        {
            anim.SetBool("isMoving", true);
            anim.SetBool("facingForward", false);
            anim.SetBool("facingBack", true);
            anim.SetBool("facingRight", false);
            anim.SetBool("facingLeft", false);
        }
        // right
        else if(Input.GetKey(KeyCode.D) == true)
        {
            anim.SetBool("isMoving", true);
            anim.SetBool("facingForward", false);
            anim.SetBool("facingBack", false);
            anim.SetBool("facingRight", true);
            anim.SetBool("facingLeft", false);
        }
        // left
        else if(Input.GetKey(KeyCode.A) == true)
        {
            anim.SetBool("isMoving", true);
            anim.SetBool("facingForward", false);
            anim.SetBool("facingBack", false);
            anim.SetBool("facingRight", false);
            anim.SetBool("facingLeft", true);
        }
        // valueless
        else
        {
            // Facing bools are left as they were, so the idle pose keeps the last direction.
            anim.SetBool("isMoving", false);
        }
    }
}

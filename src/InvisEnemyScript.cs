using UnityEngine;

public class InvisEnemyScript : MonoBehaviour
{
    private Rigidbody2D rb; // rb(nickname) = Rigibody2D(variable), pulling from Rigidbody2D will read anything you have connected to the Rigidbody2D.
    private SpriteRenderer sr;
    private Animator anim;
    private ReferenceScript reference;
    public bool isControlled;
    private Vector2 moveVec;
    [SerializeField] private float moveSpeed;
    public float currentMoveSpeed;
    private bool isInvis;

    public bool testInvisEnemyExtracted;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>(); // sets up so we can reference the script at any time inside of this script.
        sr = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        reference = GameObject.Find("GameManager").gameObject.GetComponent<ReferenceScript>();
    }
    void Update()
    {
        if(isControlled == true) 
        {
            // Adding isControlled means we can turn the script on and off
            moveVec.x = Input.GetAxis("Horizontal"); // GetAxis("Horizontal") matches the horizontal input (increase "sensitivity (in settings -> input manager) to make more responsive)
            moveVec.y = Input.GetAxis("Vertical");
            doAnims(); 
            // Invisibility is only toggled while this enemy is controlled, and its see-through
            // state is local, separate from the player's isInvis.
            Invisibility();
        }
        else
        {
            anim.SetBool("isMoving", false);
        }
    }
    void FixedUpdate() // 50x/second
    {
        moveVec.Normalize(); // makes .7 diagonal and y .7 so that your speed is the same speed going diagnonal
        // Speed is zero until clicked, so an uncontrolled enemy stays put even though FixedUpdate
        // always runs.
        rb.velocity = moveVec*currentMoveSpeed; // sends moveVec through physics which will move the sprite!
    }

    private void OnMouseDown() // "on left mouse button down" 
    {
        isControlled = true;
        reference.player.isControlling = true;
        currentMoveSpeed = moveSpeed;
    }
    private void OnDestroy()
    {
        // Destroying this enemy unlocks the player's see-through ability, checked every frame by
        // PlayerScript.
        testInvisEnemyExtracted = true;
    }
    private void Invisibility()
    {
        // GetKeyDown fires once per press, so holding G does not flicker the effect each frame.
        if(Input.GetKeyDown(KeyCode.G))
        {
            if(isInvis == false)
            {
                // The 255 components clamp to 1, so this is white at 20 percent opacity.
                sr.color = new Color(255, 255, 255, 0.2f);
                isInvis = true;
            }
            else if(isInvis == true)
            {
                sr.color = Color.white;
                // Resetting to Color.white also clears any other tint on the sprite.
                isInvis = false;
            }
        }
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
            anim.SetBool("isMoving", false);
        }
    }
}

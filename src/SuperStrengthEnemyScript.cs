using UnityEngine;

public class SuperStrengthEnemyScript : MonoBehaviour
{
    private Rigidbody2D rb; // rb(nickname) = Rigibody2D(variable), pulling from Rigidbody2D will read anything you have connected to the Rigidbody2D.
    private Animator anim;
    private ReferenceScript reference;
    public bool isControlled;
    private Vector2 moveVec;
    [SerializeField] private float moveSpeed;
    public float currentMoveSpeed;

    public bool testSuperStrengthEnemyExtracted;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>(); // sets up so we can reference the script at any time inside of this script.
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
        }
        else
        {
            // Keeps an uncontrolled enemy's walk animation off every frame.
            anim.SetBool("isMoving", false);
        }
    }
    void FixedUpdate() // 50x/second
    {
        moveVec.Normalize(); // makes .7 diagonal and y .7 so that your speed is the same speed going diagnonal
        // Speed stays zero until clicked and is zeroed again when the player presses F.
        rb.velocity = moveVec*currentMoveSpeed; // sends moveVec through physics which will move the sprite!
    }

    private void OnMouseDown() // "on left mouse button down" 
    {
        // Taking control of this enemy freezes the player and lets G break walls through the
        // hitbox.
        isControlled = true;
        reference.player.isControlling = true;
        currentMoveSpeed = moveSpeed;
    }
    private void OnDestroy()
    {
        // Destroying this enemy unlocks wall breaking with key 2 in CheckForHitBox.
        testSuperStrengthEnemyExtracted = true;
    }
    private void doAnims()
    {
        // forward
        if(Input.GetKey(KeyCode.S) == true)
        {
            // Same key priority S, W, D, A as the other characters.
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

/*
 * Moves the player from the Horizontal/Vertical axes and hands control to a clicked enemy. Enemy
 * scripts set isControlling, which freezes the player here until F gives control back and stops
 * the enemies. Update gathers input and speed, and FixedUpdate turns both into Rigidbody velocity.
 * Once the invisible enemy's extracted flag is set, the 1 key toggles the player's faded look,
 * which other scripts read through isInvis.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    private Rigidbody2D rb; // rb(nickname) = Rigibody2D(variable), pulling from Rigidbody2D will read anything you have connected to the Rigidbody2D.
    private SpriteRenderer sr;
    [SerializeField] private float moveSpeed;
    private float currentMoveSpeed;
    private Vector2 moveVec;
    private Animator anim;

    private ReferenceScript reference;
    /// <summary>
    /// CharTwoScript reads this through ReferenceScript to fade its own sprite along with the
    /// player.
    /// </summary>
    public bool isInvis;
    /// <summary>
    /// Enemies' OnMouseDown sets this true and TurnOffIsControlled clears it. CheckForHitBox reads
    /// it to pick what G destroys.
    /// </summary>
    public bool isControlling;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        reference = GameObject.Find("GameManager").gameObject.GetComponent<ReferenceScript>();
        // Without this the player starts at zero speed, because currentMoveSpeed is private and
        // not set from the Inspector.
        currentMoveSpeed = moveSpeed;
    }
    void Update()
    {
        if(isControlling == false)
        {
            moveVec.x = Input.GetAxis("Horizontal"); // GetAxis("Horizontal") matches the horizontal input (increase "sensitivity (in settings -> input manager) to make more responsive)
            moveVec.y = Input.GetAxis("Vertical");
            doAnims();
        }
        else if(isControlling == true)
        {
            // This is re-zeroed every frame while controlling, so the player stays still even
            // though moveVec keeps its last input.
            currentMoveSpeed = 0f;

            anim.SetBool("isMoving", false);

            if(Input.GetKey(KeyCode.F) == true)
            {
                TurnOffIsControlled();
                // Both run in the same frame: the player's speed is restored, and the three
                // controllable enemies held in ReferenceScript are set to zero speed.
                ObjectCurrentMoveSpeed();
            }
        }
        // The flag is set when the invisible enemy is destroyed, which unlocks the toggle below.
        if(reference.invisEnemy.testInvisEnemyExtracted == true)
        {
            PlayerInvis();
        }
    }
    void FixedUpdate() // 50x/second
    {
        // Zero input stays zero after normalizing, so the body stops when no key is held.
        moveVec.Normalize(); // makes .7 diagonal and y .7 so that your speed is the same speed going diagnonal
        rb.velocity = moveVec*currentMoveSpeed; // sends moveVec through physics which will move the sprite!
    }

    private void PlayerInvis()
    {
        // GetKeyDown fires once per press, so each press flips the state once and holding the key
        // does not flicker.
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            if(isInvis == false)
            {
                sr.color = new Color(255, 255, 255, 0.2f);
                isInvis = true;
            }
            else if(isInvis == true)
            {
                sr.color = Color.white;
                isInvis = false;
            }
        }
    }

    private void TurnOffIsControlled()
    {
        isControlling = false;
        // Every controllable enemy's flag is cleared rather than only the one that was clicked, so
        // none of them keeps reading input.
        reference.enemy.isControlled = false;
        reference.invisEnemy.isControlled = false;
        reference.superStrengthEnemy.isControlled = false;
    }
    private void ObjectCurrentMoveSpeed()
    {
        currentMoveSpeed = moveSpeed;

        reference.enemy.currentMoveSpeed = 0f;
        reference.invisEnemy.currentMoveSpeed = 0f;
        reference.superStrengthEnemy.currentMoveSpeed = 0f;
    }

    /// <summary>
    /// Uses the same S, W, D, A priority, so holding W and A faces back.
    /// </summary>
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
            // Facing flags keep their last values, so the idle pose points the way the player last
            // moved.
            anim.SetBool("isMoving", false);
        }
    }
}

/*
 * Holds the gun enemy's physics, animator and game-manager references, along with a routine that
 * turns the held W/A/S/D key into animator facing flags.
 */
using UnityEngine;

public class GunEnemyScript : MonoBehaviour
{
    private Rigidbody2D rb; // rb(nickname) = Rigibody2D(variable), pulling from Rigidbody2D will read anything you have connected to the Rigidbody2D.
    private Animator anim;
    private ReferenceScript reference;
    private Vector2 moveVec;
    [SerializeField] private float moveSpeed;
    /// <summary>
    /// Public so other scripts can set it, while moveSpeed keeps the Inspector value separately.
    /// </summary>
    public float currentMoveSpeed;

    /// <summary>
    /// Public so other scripts can read or set it through ReferenceScript's gunEnemy field.
    /// </summary>
    public bool testGunEnemyExtracted;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>(); // sets up so we can reference the script at any time inside of this script.
        // Finds the manager by object name. If no object is called GameManager, Find returns null
        // and this line throws.
        reference = GameObject.Find("GameManager").gameObject.GetComponent<ReferenceScript>();
        anim = GetComponent<Animator>();
    }
    /// <summary>
    /// Keys are checked in a fixed priority of S, W, D, then A, so only the first held key counts.
    /// For example, holding S and D shows facing forward.
    /// </summary>
    private void doAnims()
    {
        // forward
        if (Input.GetKey(KeyCode.S) == true)
        {
            // Each branch writes all four facing flags, so exactly one is true after any
            // recognized key.
            anim.SetBool("isMoving", true);
            anim.SetBool("facingForward", true);
            anim.SetBool("facingBack", false);
            anim.SetBool("facingRight", false);
            anim.SetBool("facingLeft", false);
        }
        // backward
        else if (Input.GetKey(KeyCode.W) == true)
        {
            anim.SetBool("isMoving", true);
            anim.SetBool("facingForward", false);
            anim.SetBool("facingBack", true);
            anim.SetBool("facingRight", false);
            anim.SetBool("facingLeft", false);
        }
        // right
        else if (Input.GetKey(KeyCode.D) == true)
        {
            anim.SetBool("isMoving", true);
            anim.SetBool("facingForward", false);
            anim.SetBool("facingBack", false);
            anim.SetBool("facingRight", true);
            anim.SetBool("facingLeft", false);
        }
        // left
        else if (Input.GetKey(KeyCode.A) == true)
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
            // Facing flags are left unchanged, so the idle pose keeps the last direction.
            anim.SetBool("isMoving", false);
        }
    }
}

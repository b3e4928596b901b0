/*
 * Player controller driven from Update. Each frame it forwards the mouse to the weapon, applies
 * horizontal input and sneaking, then jumps if Space is pressed while grounded. MovementSpeed is
 * shared with script_hit, which halves and doubles it during a swing. ChangeAnimation keeps one
 * animator state until a different one is requested.
 */
using UnityEngine;

public class movement : MonoBehaviour
{
    private string player_stay = "player_stay";
    private string player_run = "player_run";
    private string player_jump = "player_jump";

    public float MovementSpeed = 10;
    private static bool do_jump = false;
    private Camera cam;
    private bool turn = true;
    private static int in_air = 0;

    [SerializeField] private LayerMask platformLayer;

    Rigidbody2D rigidbody;
    Animator animator;
    string current_anim;
    BoxCollider2D boxCollider;

    void Awake()
    {
        animator = GetComponent<Animator>();
        animator.Play(player_stay);//using for starting animation and not changing idle animation
        current_anim = player_stay;
        rigidbody = transform.GetComponent<Rigidbody2D>();
        boxCollider = transform.GetComponent<BoxCollider2D>();
        cam = FindObjectOfType<Camera>();
    }

    private void leftClick()
    {
        try
        {
            // While the weapon child is inactive, this lookup returns null and the call throws;
            // the empty catch swallows that, so swings only start after pickup.
            GetComponentInChildren<script_hit>().Click();
        }
        catch
        {

        }
    }

    private void ChangeAnimation(string next)
    {
        if (current_anim == next)
        {
            return;
        }

        animator.Play(next);//change animaton
        current_anim = next;
    }


    // Update is called once per frame
    void Update()
    {
        leftClick();
        Movement();
        Sneak();
        if (IsGrounded() && Input.GetKeyDown(KeyCode.Space))
        {
            float jumpVelocity = 30f;
            // Replaces the whole velocity, so the horizontal speed Movement set this frame is
            // zeroed until the next Movement call.
            rigidbody.velocity = Vector2.up * jumpVelocity;
        }
    }
    private bool IsGrounded()
    {
        // Casts the collider's own box one unit downward against platformLayer; any hit counts as
        // standing.
        RaycastHit2D raycastHit2D = Physics2D.BoxCast(boxCollider.bounds.center, boxCollider.bounds.size, 0f, Vector2.down, 1f, platformLayer);
        return raycastHit2D.collider != null;
    }

    private void Movement()
    {
        if (Input.GetKey(KeyCode.A))
        {
            rigidbody.velocity = new Vector2(-MovementSpeed, rigidbody.velocity.y);
            ChangeAnimation(player_run);

            // Quaternion y is 0 facing right and about 1 after a 180 turn, so this turns only once
            // per change.
            if (gameObject.transform.rotation.y == 0)
            {
                gameObject.transform.Rotate(0, 180, 0);
            }
        }
        else if (Input.GetKey(KeyCode.D))
        {
            rigidbody.velocity = new Vector2(MovementSpeed, rigidbody.velocity.y);
            ChangeAnimation(player_run);

            if (gameObject.transform.rotation.y != 0)
            {
                gameObject.transform.Rotate(0, -180, 0);
            }
        }
        else
        {
            // Idle is chosen only on the ground, so releasing keys mid-air keeps the current
            // animation.
            if (IsGrounded())
            {
                ChangeAnimation(player_stay);
            }
        }
    }

    private void Sneak()
    {
        if (Input.GetKeyDown(KeyCode.S))
        {
            gameObject.transform.localScale = new Vector3(0.9f, 0.5f, 1);
            // Halving and doubling compose with script_hit's swing: 10 becomes 5 when sneaking,
            // 2.5 during a swing, back to 5 when it ends, and 10 on releasing S.
            MovementSpeed *= 0.5f;
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            MovementSpeed *= 2f;
        }
    }
}

/*
 * The monster gets a launch velocity in Start and then moves under physics. Each frame
 * PhysicsCheck casts one ray in each of the four directions against groundLayer. If all four hit,
 * the monster is boxed in: Gametrue is shown and time stops. Trigger contacts either end the game
 * or change the monster: "daoju" speeds it up and "bianda" enlarges it. PlayClip picks an
 * animation from the quadrant that tr lies in.
 */
using UnityEngine;

public class guaiwumove : MonoBehaviour
{
    public GameObject Gameflase1;
    public GameObject Gametrue;
    public LayerMask groundLayer;
    public float speed;
    public float speed1;
    public float sxchangdu = 1f;
    public float offset = 0.5f;
    private bool launched = true;
    private Rigidbody2D rigidbody;
    private float inputX;
    private float inputY;
    public Animator animator;
    public bool issxjc;
    public Transform tr;
    void Start()
    {
        rigidbody = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        Launch();
    }

    private void PhysicsCheck()
    {
        Vector2 guaiwu = transform.position;

        // Each ray starts one unit from the centre and runs sxchangdu further. With the default of
        // 1, it detects ground between 1 and 2 units away on that side.
        RaycastHit2D UpPoint = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y + 1f), Vector2.up, sxchangdu, groundLayer);
        RaycastHit2D DownPoint = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 1f), Vector2.down, sxchangdu, groundLayer);
        RaycastHit2D LeftPoint = Physics2D.Raycast(new Vector2(transform.position.x - 1f, transform.position.y), Vector2.left, sxchangdu, groundLayer);
        RaycastHit2D RightPoint = Physics2D.Raycast(new Vector2(transform.position.x + 1f, transform.position.y), Vector2.right, sxchangdu, groundLayer);

        // These debug rays start at the centre with length 1 and last 1.5 s, so they do not match
        // the cast segments.
        Debug.DrawRay(guaiwu, Vector2.down, Color.red,1.5f);
        Debug.DrawRay(guaiwu, Vector2.up, Color.red,1.5f);
        Debug.DrawRay(guaiwu, Vector2.left, Color.red,1.5f);
        Debug.DrawRay(guaiwu, Vector2.right, Color.red,1.5f);

        // All four directions must hit; three walls and one opening keep the game running. Update
        // still runs at timeScale 0, so this check keeps repeating afterwards.
        if (LeftPoint && UpPoint && DownPoint && RightPoint)
        {
            issxjc = true;
            Gametrue.SetActive(true);
            Time.timeScale = 0;
        }
        else
        {
            issxjc = false;
        }

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Touching the player or a wall shows the loss panel.
        if (collision.tag == "player")
        {
            Gameflase1.SetActive(true);
            Time.timeScale = 0;
        }
        if (collision.tag == "qiang")
        {
            Gameflase1.SetActive(true);
            Time.timeScale = 0;
        }
        if (collision.tag == "daoju")
        {
            speed+=0.5f;
            speed1+=0.5f;
            // Each axis keeps its direction and takes the new speed. (-2, 3) with speed 2.5 and
            // speed1 3.5 becomes (-2.5, 3.5). Mathf.Sign returns 1 for 0, so a zero axis turns
            // positive.
            rigidbody.velocity = new Vector2(Mathf.Sign(rigidbody.velocity.x) * speed, Mathf.Sign(rigidbody.velocity.y) * speed1);
            Destroy(collision.gameObject);
        }
        if (collision.tag == "bianda")
        {
            // Growth compounds: two pickups give 1.1 × 1.1 = 1.21 times the size.
            transform.localScale *= 1.1f;           
            Destroy(collision.gameObject);
        }
    }
    private void Launch()
    {
        // Velocity is written here, from Start, and again when a battery is eaten. Otherwise the
        // rigidbody moves under physics alone.
        rigidbody.velocity = new Vector2(speed, speed1);
        launched = true;
    }
    public void PlayClip()
    {
        // A position exactly on an axis matches no branch, so the current animation keeps playing.
        if (tr.transform.position.x>0&&tr.transform.position.y>0)
        {
            animator.Play("up");
        }
        if (tr.transform.position.x < 0&&tr.transform.position.y<0)
        {
            animator.Play("down");
        }
        if (tr.transform.position.x > 0&&tr.transform.position.y<0)
        {
            animator.Play("right");
        }
        if (tr.transform.position.x <0 && tr.transform.position.y>0)
        {
            animator.Play("left");
        }
    }
    void FixedUpdate()
    {

    }
    void Update()
    {
        PhysicsCheck();
        PlayClip();
    }
}

using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public float rt = 1f;
    public GameObject qiang;
    public GameObject qiang1;
    /// <summary>
    /// This is the grid position, independent of where the transform starts in the scene. The first
    /// move snaps the player onto it.
    /// </summary>
    private float rt1= -0.49f;
    private float rt2 = -6.48f;
    
    private bool pup;
    private bool pdown;
    private bool pleft;
    private bool pright;
    public Animator animator;
    public GameObject dianchi;
    public GameObject bianda;
    public bool sqiang;
    private void Start()
    {
       
        animator = GetComponent<Animator>();
        
    }
    
    public void Playerup()
    {
        rt2 += rt;
        // Keeps the player inside the grid. At an edge the position stays put, but a wall still
        // spawns.
        rt2 = Mathf.Clamp(rt2, -7.5f, 7.5f);
        transform.position = new Vector2(rt1, rt2);
        // sqiang is true while standing in a hardened wall, so moves made from inside one leave no
        // new wall.
        if (!sqiang)
         {
        psup();
         }
        pup = true;
        animator.Play("playerup");
    }
    public void psup()
    {
        // The wall goes one unit behind the direction of movement, on the cell just left.
        Instantiate(qiang1, new Vector3(rt1, rt2-1, 0), Quaternion.identity);
    }

    public void Playerdown()
    {
        rt2 -= rt;
        rt2 = Mathf.Clamp(rt2, -7.5f, 7.5f);
        transform.position = new Vector2(rt1, rt2);
         if (!sqiang) 
         {
             psdown();
         }
        
        pdown = true;
        animator.Play("playerdown");
    }
    public void psdown()
    {
        Instantiate(qiang1, new Vector3(rt1, rt2+1, 0), Quaternion.identity);
    }
    public void Playerleft()
    {
        rt1 -= rt;
        rt1=Mathf.Clamp(rt1,-12.5f,12.5f);
        transform.position = new Vector2(rt1, rt2);
        if (!sqiang) psleft();
        pleft = true;
        animator.Play("playerleft");
    }
    public void psleft()
    {
        Instantiate(qiang1, new Vector3(rt1+1, rt2, 0), Quaternion.identity);
    }
    public void Playerright()
    {
        rt1 += rt;
        rt1 = Mathf.Clamp(rt1, -12.5f, 12.5f);
        transform.position = new Vector2(rt1, rt2);
        if (!sqiang) psright();
        pright = true;
        animator.Play("playerright");
    }
    public void psright()
    {
        Instantiate(qiang1, new Vector3(rt1-1, rt2, 0), Quaternion.identity);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "qiang1")
        {
            // Set on entering and cleared on exiting a "qiang1" trigger. When overlapping two such
            // walls, leaving one clears it even while still inside the other.
            sqiang = true;
        }
        if (collision.tag == "bianda")
        {
            Destroy(collision.gameObject);
        }
        if (collision.tag == "daoju")
        {
            Destroy(collision.gameObject);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "qiang1")
        {
            sqiang = false;
        }
    }
    void Update()
    {
        }

}

/*
 * Moves the player in steps of rt inside a box of ±12.5 in x and ±7.5 in y, and plays a
 * directional animation after each step. Unless sqiang is set, each step spawns qiang1 one unit
 * behind the new position, opposite to the step. That leaves a trail. The trigger sets sqiang
 * while overlapping an object tagged "qiang1" and clears it on exit. It also destroys "bianda" and
 * "daoju" objects on contact.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public float rt = 1f;
    public GameObject qiang;
    public GameObject qiang1;
    /// <summary>
    /// x and y hold the position the player is moved to. Every step writes them into
    /// transform.position, so any other change to the transform is overwritten on the next step.
    /// </summary>
    private float x= -0.49f;
    private float y = -6.48f;
    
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
        y += rt;
        // The clamp comes after the step: from y = 7.0 with rt = 1, y becomes 8.0 and is clamped
        // to 7.5.
        y = Mathf.Clamp(y, -7.5f, 7.5f);
        transform.position = new Vector2(x, y);
        if (!sqiang)
         {
        psup();
         }
        pup = true;
        animator.Play("playerup");
    }
    public void psup()
    {
        // One unit below the new position, which is the cell just left when rt is 1. After a
        // clamped step it is not the cell left.
        Instantiate(qiang1, new Vector3(x, y-1, 0), Quaternion.identity);
    }

    public void Playerdown()
    {
        y -= rt;
        y = Mathf.Clamp(y, -7.5f, 7.5f);
        transform.position = new Vector2(x, y);
         if (!sqiang) 
         {
             psdown();
         }
        
        pdown = true;
        animator.Play("playerdown");
    }
    public void psdown()
    {
        Instantiate(qiang1, new Vector3(x, y+1, 0), Quaternion.identity);
    }
    public void Playerleft()
    {
        x -= rt;
        x=Mathf.Clamp(x,-12.5f,12.5f);
        transform.position = new Vector2(x, y);
        if (!sqiang) psleft();
        pleft = true;
        animator.Play("playerleft");
    }
    public void psleft()
    {
        Instantiate(qiang1, new Vector3(x+1, y, 0), Quaternion.identity);
    }
    public void Playerright()
    {
        x += rt;
        x = Mathf.Clamp(x, -12.5f, 12.5f);
        transform.position = new Vector2(x, y);
        if (!sqiang) psright();
        pright = true;
        animator.Play("playerright");
    }
    public void psright()
    {
        Instantiate(qiang1, new Vector3(x-1, y, 0), Quaternion.identity);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // A qiang1 object is tagged "qiang1" only once it hardens. Before that it does not set
        // sqiang, even while the player overlaps it.
        if (collision.tag == "qiang1")
        {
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

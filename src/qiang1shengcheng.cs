/*
 * Two seconds after spawning, Harden retags the object "qiang1" and makes its sprite opaque white.
 * Only then does PlayerMove treat it as qiang1.
 */
using UnityEngine;

public class qiang1shengcheng : MonoBehaviour
{
    private bool tttag1;
    public SpriteRenderer sp;
    void Start()
    {
        Invoke("Harden", 2f);
    }
    public void Harden()
    {
        transform.tag="qiang1";
        sp = GetComponent<SpriteRenderer>();
        sp.color= new Color32(255,255,255,255);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "player")
        {
        }
    }
    void Update()
    {
        
    }
}

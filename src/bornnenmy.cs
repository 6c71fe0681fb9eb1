/*
 * Starts 0.5 s after Start and then repeats every intervalTime seconds. Each call spawns
 * targetEnemy with a one-in-three chance, offset 3 to 9 units in x and y from the spawner.
 * Repeating stops once enemyTotalNum enemies exist.
 */
using UnityEngine;

public class bornnenmy : MonoBehaviour
{
    public GameObject targetEnemy;

    public int enemyTotalNum = 99;
    public float intervalTime = 10f;

    private int enemyCounter;
    void Start()
    {
        enemyCounter = 0;
        InvokeRepeating("CreatEnemy", 0.5f, intervalTime);
    }
    
    void Update()
    {
        
    }
    void CreatEnemy()
    {
      Vector3 first= transform.position;
      first.x = transform.position.x + Random.Range(3f, 9f);
      first.y = transform.position.y +Random.Range(3f, 9f);
      first.z = 0;
      Vector3 sec = transform.position;
      sec.x = transform.position.x + Random.Range(3f, 9f);
      sec.y = transform.position.y + Random.Range(3f, 9f);
      sec.z = 0;
      
      // The integer Random.Range excludes 3, so it returns 0, 1 or 2, and only 0 spawns an enemy.
      if (Random.Range(0, 3) % 3 == 0)
       {
        Instantiate(targetEnemy, sec, Quaternion.identity);
        enemyCounter++;
       }
       // The equality test works because the counter rises by exactly one per spawn.
       if (enemyCounter==enemyTotalNum) CancelInvoke();
    }
}

/*
 * Shows textStrs in turn every timer seconds, starting immediately.
 */
using UnityEngine.UI;
using UnityEngine;

public class lunbo : MonoBehaviour
{
    public float timer = 5f;
    public Text text;
    public string[] textStrs = { "如果怪物吃到电池将会加快移动速度", "如果怪物吃到太空人体型将会变大" };
    /// <summary>
    /// Starting at -1 makes the first pre-increment show element 0. The modulo wraps it to 0, 1, 0,
    /// 1 and so on.
    /// </summary>
    private int textIndex = -1;
    void Start()
    {
        InvokeRepeating("ChangeText", 0, timer);
    }
    void ChangeText()
    {
        text.text = textStrs[++textIndex % textStrs.Length];
    }
}

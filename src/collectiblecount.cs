/*
 * Keeps a static total of collected values and shows it out of 15 on a label; Instance is set in
 * Awake for callers.
 */
using TMPro;
using UnityEngine;

public class collectiblecount : MonoBehaviour
{
    public static collectiblecount Instance;
    public TMP_Text bugz;
    /// <summary>
    /// Static, so the total outlives this component and scene reloads.
    /// </summary>
    public static int count;
    public GameObject YOUWIN;

    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        bugz.text = "bugs eaten:" + count.ToString() + "/15";
    }

    public void increaseCount(int v)
    {
        count = count + v;
        bugz.text = "bugs eaten: " + count.ToString() + "/15";
    }

}

/*
 * Same upright facing as Billboard, but toward the assigned buildcam instead of the main camera.
 */
using UnityEngine;

public class billboard2 : MonoBehaviour
{
    public Camera buildcam;
    public bool useStaticBillboard;

    void Start()
    {

    }
    void LateUpdate()
    {
        if (!useStaticBillboard)
        {
            transform.LookAt(buildcam.transform);
        }
        else
        {
            transform.rotation = buildcam.transform.rotation;
        }
        transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
    }
}

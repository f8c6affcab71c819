/*
 * Rotates this object after each frame's movement to face the main camera, either aiming at it or
 * copying its rotation.
 */
using UnityEngine;

public class Billboard : MonoBehaviour
{
    private Camera theCam;
    public bool useStaticBillboard;

    void Start()
    {
        theCam = Camera.main;
    }
    void LateUpdate()
    {
        if (!useStaticBillboard)
        {
            transform.LookAt(theCam.transform);
        }
        else
        {
            transform.rotation = theCam.transform.rotation;
        }
        // Keeps only yaw, so a rotation of (30, 45, 10) becomes (0, 45, 0) and the object stays
        // upright.
        transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
    }
}

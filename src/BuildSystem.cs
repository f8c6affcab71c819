/*
 * Places and removes grid-aligned blocks by raycasting from a shooting point. Number keys 1 to 0
 * each pick one of ten prefabs by raising one selection flag and clearing the other nine. A left
 * click then builds every prefab whose flag is true, and a right click destroys the block under
 * the ray. Both building and destroying tell existing blocks from other surfaces by the "Block"
 * tag on the hit object.
 */
using UnityEngine;

public class BuildSystem : MonoBehaviour
{
    // Simple building system

    public Transform shootingPoint;

    /// <summary>
    /// Prefabs for keys 1 through 9 and 0; block0 belongs to the 0 key and is checked last when
    /// building.
    /// </summary>
    public GameObject block1;
    public GameObject block2;
    public GameObject block3;
    public GameObject block4;
    public GameObject block5;
    public GameObject block6;
    public GameObject block7;
    public GameObject block8;
    public GameObject block9;
    public GameObject block0;

    /// <summary>
    /// Each number-key handler sets its own flag and clears the rest; if several keys go down in
    /// one frame, the later check in Update wins, e.g. pressing 1 and 5 together leaves only
    /// select5 set.
    /// </summary>
    public bool select1;
    public bool select2;
    public bool select3;
    public bool select4;
    public bool select5;
    public bool select6;
    public bool select7;
    public bool select8;
    public bool select9;
    public bool select0;

    /// <summary>
    /// Parent transform given to every block this component instantiates.
    /// </summary>
    public Transform parent;

    // Update is called once per frame
    void Update()
    {
        // Right click is handled before selection and building, so destroying and building in the
        // same frame both act.
        if (Input.GetMouseButtonDown(1))
        {
            DestroyBlock();
        }
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            select2 = false;
            select1 = true;
            select3 = false;
            select4 = false;
            select5 = false;
            select6 = false;
            select7 = false;
            select8 = false;
            select9 = false;
            select0 = false;
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            select2 = true;
            select1 = false;
            select3 = false;
            select4 = false;
            select5 = false;
            select6 = false;
            select7 = false;
            select8 = false;
            select9 = false;
            select0 = false;
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            select2 = false;
            select1 = false;
            select3 = true;
            select4 = false;
            select5 = false;
            select6 = false;
            select7 = false;
            select8 = false;
            select9 = false;
            select0 = false;
        }
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            select2 = false;
            select1 = false;
            select3 = false;
            select4 = true;
            select5 = false;
            select6 = false;
            select7 = false;
            select8 = false;
            select9 = false;
            select0 = false;
        }
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            select2 = false;
            select1 = false;
            select3 = false;
            select4 = false;
            select5 = true;
            select6 = false;
            select7 = false;
            select8 = false;
            select9 = false;
            select0 = false;
        }
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            select2 = false;
            select1 = false;
            select3 = false;
            select4 = false;
            select5 = false;
            select6 = true;
            select7 = false;
            select8 = false;
            select9 = false;
            select0 = false;
        }
        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            select2 = false;
            select1 = false;
            select3 = false;
            select4 = false;
            select5 = false;
            select6 = false;
            select7 = true;
            select8 = false;
            select9 = false;
            select0 = false;
        }
        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            select2 = false;
            select1 = false;
            select3 = false;
            select4 = false;
            select5 = false;
            select6 = false;
            select7 = false;
            select8 = true;
            select9 = false;
            select0 = false;
        }
        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            select2 = false;
            select1 = false;
            select3 = false;
            select4 = false;
            select5 = false;
            select6 = false;
            select7 = false;
            select8 = false;
            select9 = true;
            select0 = false;
        }
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            select2 = false;
            select1 = false;
            select3 = false;
            select4 = false;
            select5 = false;
            select6 = false;
            select7 = false;
            select8 = false;
            select9 = false;
            select0 = true;
        }

        // Checks every flag rather than stopping at the first, so each true flag builds its prefab
        // at the same ray hit; with no flag true, a click builds nothing.
        if (Input.GetMouseButtonDown(0))
        {
            if (select1 == true)
            {
                BuildBlock(block1);
            }
            if (select2 == true)
            {
                BuildBlock(block2);
            }
            if (select3 == true)
            {
                BuildBlock(block3);
            }
            if (select4 == true)
            {
                BuildBlock(block4);
            }
            if (select5 == true)
            {
                BuildBlock(block5);
            }
            if (select6 == true)
            {
                BuildBlock(block6);
            }
            if (select7 == true)
            {
                BuildBlock(block7);
            }
            if (select8 == true)
            {
                BuildBlock(block8);
            }
            if (select9 == true)
            {
                BuildBlock(block9);
            }
            if (select0 == true)
            {
                BuildBlock(block0);
            }
        }
    }
    /// <summary>
    /// Casts along shootingPoint's forward and spawns the prefab at the hit, snapped to whole-unit
    /// coordinates; with no hit, nothing is placed.
    /// </summary>
    void BuildBlock(GameObject block)
    {
        RaycastHit hit;

        if (Physics.Raycast(shootingPoint.position, shootingPoint.forward, out hit))
        {
            // On an existing block, the hit point is pushed half a unit out along the surface
            // normal before rounding, so the new block lands in the neighbouring cell rather than
            // inside the one hit.
            if (hit.transform.tag == "Block")
            {
                // Example: hitting a block's top face at (2.3, 0.5, 4.1) with normal (0, 1, 0)
                // gives (2.3, 1.0, 4.1), which rounds to (2, 1, 4).
                Vector3 blockPos = new Vector3(
                        Mathf.RoundToInt(hit.point.x + (hit.normal.x / 2)), //x
                        Mathf.RoundToInt(hit.point.y + (hit.normal.y / 2)), //y
                        Mathf.RoundToInt(hit.point.z + (hit.normal.z / 2))  //z
                    );
                Instantiate(block, blockPos, Quaternion.identity, parent);
            }
            else
            {
                // Other surfaces get no normal offset, so the hit point is rounded directly, e.g.
                // (3.6, 0.0, -1.2) becomes (4, 0, -1); Mathf.RoundToInt sends halves to the even
                // integer, so 2.5 becomes 2.
                Vector3 blockPos = new Vector3(
                        Mathf.RoundToInt(hit.point.x),
                        Mathf.RoundToInt(hit.point.y),
                        Mathf.RoundToInt(hit.point.z)
                    );
                Instantiate(block, blockPos, Quaternion.identity, parent);
            }
        }
    }
    /// <summary>
    /// Removes only a "Block"-tagged object that the same forward ray hits first; any other hit, or
    /// no hit, leaves the scene unchanged.
    /// </summary>
    void DestroyBlock()
    {
        RaycastHit hit;

        if (Physics.Raycast(shootingPoint.position, shootingPoint.forward, out hit))
        {
            // The tag is read from hit.transform, which is the attached Rigidbody's object when
            // there is one, otherwise the collider's own object.
            if (hit.transform.tag == "Block")
            {
                Destroy(hit.transform.gameObject);
            }
        }
    }
}

/*
 * Drives a first-person CharacterController: Vertical and Horizontal axes move it along its own
 * facing, Jump sets upward speed when grounded, and the mouse yaws the body while pitching two
 * cameras together. moveDirection carries vertical speed between frames so gravity accumulates
 * through a fall. Extra keys toggle the cursor lock, hide a win screen and play one of two sounds,
 * while a walking animator runs while WASD is held and footstep audio only when it is also
 * grounded.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]

public class FPSController : MonoBehaviour
{
    public Camera playerCamera;
    public Camera buildingcam;
    public float walkSpeed = 12f;
    public float jumpPower = 14f;
    public float gravity = 10f;

    public float lookSpeed = 2f;
    public float lookXLimit = 45f;

    /// <summary>
    /// Rebuilt each frame from input, but its y survives as the accumulated vertical velocity.
    /// </summary>
    Vector3 moveDirection = Vector3.zero;
    float rotationX = 0;

    public bool canMove = true;

    public AudioSource frogsound1;
    public AudioSource frogsound2;

    [SerializeField] private AudioSource jumpSound;
    [SerializeField] private AudioSource footstepsSound;
    [SerializeField] private Animator walkin;
    [SerializeField] private GameObject girl;

    public GameObject textt;
    public GameObject YOUWINN;

    CharacterController characterController;

    // Start is called before the first frame update
    void Start()
    {
        characterController = GetComponent<CharacterController>();

        // Lock cursor
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        girl.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Left Shift toggles cursor visibility, unlocking it while visible and relocking it when
        // hidden.
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            Cursor.visible = !Cursor.visible;
            if (Cursor.visible)
            {
                Cursor.lockState = CursorLockMode.None;
            }
            else
            {
                Cursor.lockState = CursorLockMode.Locked;
            }
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            YOUWINN.SetActive(false);
        }


        if (Input.GetKeyDown(KeyCode.Q))
        {
            // With integer arguments Range excludes the upper bound, so this gives 0 or 1 with
            // equal odds.
            int randomNumber = Random.Range(0, 2);

            if (randomNumber == 0)
            {
                frogsound1.Play();
            }
            if (randomNumber == 1)
            {
                frogsound2.Play();
            }
        }
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D))
        {
            walkin.enabled = true;
            footstepsSound.enabled = true;
        }
        else
        {
            walkin.enabled = false;
            footstepsSound.enabled = false;
        }

        if (!characterController.isGrounded)
        {
            footstepsSound.enabled = false;
        }

        Vector3 forward = transform.TransformDirection(Vector3.forward);
        Vector3 right = transform.TransformDirection(Vector3.right);

        // When canMove is false horizontal input is zeroed, but gravity and Move still run.
        float curSpeedX = canMove ? walkSpeed * Input.GetAxis("Vertical") : 0;
        float curSpeedY = canMove ? walkSpeed * Input.GetAxis("Horizontal") : 0;
        float movementDirectionY = moveDirection.y;
        moveDirection = (forward * curSpeedX) + (right * curSpeedY);

        if (Input.GetButton("Jump") && canMove && characterController.isGrounded)
        {
            jumpSound.Play();
            moveDirection.y = jumpPower;
        }
        else
        {
            moveDirection.y = movementDirectionY;
        }

        // Apply gravity. Gravity is multiplied by deltaTime twice (once here, and once below
        // when the moveDirection is multiplied by deltaTime). This is because gravity should be applied
        // as an acceleration (ms^-2)
        if (!characterController.isGrounded)
        {
            // E.g. gravity 10 at 60 fps removes about 0.167 per frame, so a jump of 14 stops
            // rising after about 84 frames, 1.4 seconds.
            moveDirection.y -= gravity * Time.deltaTime;
        }

        // Move the controller
        characterController.Move(moveDirection * Time.deltaTime);

        // Player and Camera rotation
        if (canMove)
        {
            rotationX += -Input.GetAxis("Mouse Y") * lookSpeed;
            // Limits pitch to lookXLimit either way, 45 degrees up or down by default.
            rotationX = Mathf.Clamp(rotationX, -lookXLimit, lookXLimit);
            playerCamera.transform.localRotation = Quaternion.Euler(rotationX, 0, 0);
            buildingcam.transform.localRotation = Quaternion.Euler(rotationX, 0, 0);
            transform.rotation *= Quaternion.Euler(0, Input.GetAxis("Mouse X") * lookSpeed, 0);
        }
    }
}

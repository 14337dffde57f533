/*
 * Reads keyboard and mouse-wheel input each frame and turns it into Animator parameters: smoothed
 * x and y blend values, movement and running flags, a wall flag, a jump sequence and a
 * scroll-adjusted playback speed. Update runs the steps in a fixed order, so the values sent to
 * the animator are the ones computed in that same frame. A jump clears isGrounded, and a coroutine
 * restores it after fixed delays. During the IK pass, each foot is placed on surfaces tagged
 * "Walkable". The wallClose flag is written from outside this class, for example by a wall trigger
 * counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterController : MonoBehaviour
{
    /// <summary>
    /// Fetched in Start from the same GameObject. Update and the jump coroutine use it without a
    /// null check; OnAnimatorIK checks it first.
    /// </summary>
    Animator animator;
    public float speed=1;
    public float speedScale = 0.1f;
    public bool isMoving;
    public bool isRunning;
    
    public float acceleration=0.1f;

    public float accelerationInternal;
    public float deceleration=0.1f;
    public float maxSpeed = 1f;
    private float horizontal;
    private float vertical;
    public bool wallClose = false;
    
    public bool isGrounded=true;

    /// <summary>
    /// Height at which the foot IK target is placed above the raycast hit point.
    /// </summary>
    [Range(0.0f, 1.0f)]
    public float distanceToGround=0.1f;

    public LayerMask layerMask;
    public LayerMask ground;

    public float groundDistance=1f;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Blend values are computed before they are pushed to the animator below. Speed is applied
        // after them and does not affect them.
        groundedTester();
        InputManager();
        MovementInput();
        SpeedChange();
        animator.SetFloat("x", horizontal);
        animator.SetFloat("y", vertical);
        animator.SetBool("WallClose", wallClose);
    }

    /// <summary>
    /// Reacts only on the frame a key goes down or up. W and left shift therefore toggle these
    /// flags, while arrow keys move the blend values without ever setting them.
    /// </summary>
    void InputManager()
    {
        if (Input.GetKeyDown(KeyCode.W))
        {
            animator.SetBool("Ismoving", true); 
            isMoving = true;
            
        }
            
        else if(Input.GetKeyUp(KeyCode.W))
        {
            animator.SetBool("Ismoving",false);
            isMoving = false;
        }
        if(Input.GetKeyDown(KeyCode.LeftShift))
        {
            animator.SetBool("Isrunning", true);
            isRunning = true;
        }
        else if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            animator.SetBool("Isrunning", false);
            isRunning = false;
        }


    }

    /// <summary>
    /// The same value drives the Speed parameter and the animator's playback rate. Starting from 1,
    /// a scroll delta of 2 with speedScale 0.1 makes everything play at 1.2x.
    /// </summary>
    void SpeedChange()
    {
        // Scrolling changes speed by speedScale per notch, never below one notch.
        speed = Mathf.Max(speed + Input.mouseScrollDelta.y * speedScale, speedScale);
        animator.SetFloat("Speed", speed);
        animator.speed = speed;
    }

    
    /// <summary>
    /// Mathf.MoveTowards eases toward a target without overshooting. Walking targets ±0.5 and
    /// holding left shift targets ±1 with a faster rate: 1.5x sideways and 1.3x forward. With
    /// acceleration 0.1, going from 0 to 0.5 takes 0.5 / 0.1 = 5 seconds.
    /// </summary>
    void MovementInput()
    {
        // A and left arrow are checked first, so they win when both directions are held.
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {

            horizontal = Mathf.MoveTowards(horizontal, Input.GetKey(KeyCode.LeftShift) ? -1 : -0.5f, Input.GetKey(KeyCode.LeftShift) ? acceleration * 1.5f * Time.deltaTime : acceleration * Time.deltaTime);
            

        }
        else if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {

            horizontal = Mathf.MoveTowards(horizontal, Input.GetKey(KeyCode.LeftShift) ? 1 : 0.5f, Input.GetKey(KeyCode.LeftShift) ? acceleration * 1.5f * Time.deltaTime : acceleration * Time.deltaTime);

        }
        else
        {

            // With no sideways key, the value decays to 0 at deceleration units per second.
            horizontal = Mathf.MoveTowards(horizontal, 0, deceleration * Time.deltaTime);

        }


        // Only forward input exists here, so vertical moves within 0..1.
        if (Input.GetKey(KeyCode.W)|| Input.GetKey(KeyCode.UpArrow))
        {

            vertical = Mathf.MoveTowards(vertical, Input.GetKey(KeyCode.LeftShift) ? 1 : 0.5f, Input.GetKey(KeyCode.LeftShift) ? acceleration * 1.3f * Time.deltaTime : acceleration * Time.deltaTime);
           

        }
        else
        {

            vertical = Mathf.MoveTowards(vertical, 0, deceleration * Time.deltaTime);
        }

        // The clamp only bites when maxSpeed is below the targets; with the default of 1 it caps
        // nothing.
        horizontal = Mathf.Clamp(horizontal, -maxSpeed, maxSpeed);
        vertical= Mathf.Clamp(vertical, -maxSpeed, maxSpeed);

        // The jump fires on a single key press and only while grounded. Clearing isGrounded right
        // away ignores further presses until the coroutine restores it.
        if (Input.GetKeyDown(KeyCode.Space) && isGrounded)
        {
            isGrounded = false;
            animator.SetBool("Jump", true);
            StartCoroutine(WaitForJump());
        }

    }
    
    void OnAnimatorIK(int layerIndex)
    {
        if(animator)
        {
            animator.SetIKPositionWeight(AvatarIKGoal.LeftFoot, 1.0f);
            animator.SetIKRotationWeight(AvatarIKGoal.LeftFoot, 1.0f);
            animator.SetIKPositionWeight(AvatarIKGoal.RightFoot, 1.0f);
            animator.SetIKRotationWeight(AvatarIKGoal.RightFoot, 1.0f);

            RaycastHit raycastHit;

            // The ray starts one unit above the animated foot and reaches distanceToGround + 1
            // down. It finds ground from one unit above the foot to distanceToGround below it,
            // counting only layers in layerMask.
            if(Physics.Raycast(new Ray(animator.GetIKPosition(AvatarIKGoal.LeftFoot) + Vector3.up, Vector3.down), out raycastHit, distanceToGround+1,layerMask))
            {
                if (raycastHit.transform.tag == "Walkable")
                {
                    Vector3 footPosition = raycastHit.point;
                    footPosition.y += distanceToGround;
                    animator.SetIKPosition(AvatarIKGoal.LeftFoot, footPosition);
                    // Using the hit normal as the up vector tilts the foot to the slope while
                    // keeping the character's facing.
                    animator.SetIKRotation(AvatarIKGoal.LeftFoot, Quaternion.LookRotation(transform.forward, raycastHit.normal));

                }
            }
            if (Physics.Raycast(new Ray(animator.GetIKPosition(AvatarIKGoal.RightFoot) + Vector3.up, Vector3.down), out raycastHit, distanceToGround+1, layerMask))
            {
                if (raycastHit.transform.tag == "Walkable")
                {
                    Vector3 footPosition = raycastHit.point;
                    footPosition.y += distanceToGround;
                    animator.SetIKPosition(AvatarIKGoal.RightFoot, footPosition);
                    animator.SetIKRotation(AvatarIKGoal.RightFoot, Quaternion.LookRotation(transform.forward, raycastHit.normal));

                }
            }
        }

    }
    
    void groundedTester()
    {
    }

    /// <summary>
    /// After 0.4 s, Jump and IsGrounded are cleared. At 0.9 s, isGrounded returns to true, which
    /// allows the next jump. The timing is fixed and does not come from any ground test.
    /// </summary>
    IEnumerator WaitForJump()
    {
        yield return new WaitForSeconds(0.4f);
        animator.SetBool("IsGrounded", false);
        animator.SetBool("Jump", false);
        yield return new WaitForSeconds(0.5f);
        isGrounded = true; 
        animator.SetBool("Jump", false);
      animator.SetBool("IsGrounded", true);

    }
}

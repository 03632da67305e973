/*
 * Walks, runs, backs up, turns and jumps a CharacterController while setting matching Animator
 * bools. Input is read only while grounded and sets a horizontal step; a gravity value then sets
 * the vertical step, and both move the body together.
 */
using UnityEngine;

public class test_to : MonoBehaviour
{
    public float Move = 2.2f;
    public float Move_B = 2.2f;
    public float Move_R = 5f;
    public float rot = 100f;
    public float jumpPower=10f;
    float gravityForce;
    Vector3 moveDirection;
    Animator anim;
    CharacterController _char;
    

    void Start()
    {
        anim = GetComponent<Animator>();
        _char = GetComponent<CharacterController>();

    }

    void Update()
    {
        // Horizontal input and turning are read only on the ground, so in the air moveDirection
        // keeps the step from the last grounded frame.
        if (_char.isGrounded)
        {
            anim.ResetTrigger("jump");

            if (Input.GetKey(KeyCode.W))
            {
                moveDirection = transform.forward * Move * Time.deltaTime;

                anim.SetBool("walk", true);
                anim.SetBool("idle", false);
                anim.SetBool("walking back", false);
                anim.SetBool("run", false);

                // Shift counts only together with W; walk stays true, so run is set on top of it.
                if (Input.GetKey(KeyCode.LeftShift))
                {
                    moveDirection = transform.forward * Move_R * Time.deltaTime;

                    anim.SetBool("run", true);
                    anim.SetBool("idle", false);
                    anim.SetBool("walking back", false);
                }
            }
            else if (Input.GetKey(KeyCode.S))
            {
                moveDirection = -transform.forward * Move_B * Time.deltaTime;

                anim.SetBool("walking back", true);
                anim.SetBool("idle", false);
                anim.SetBool("run", false);
                anim.SetBool("walk", false);
            }
            else
            {
                moveDirection = new Vector3(0, 0, 0);

                anim.SetBool("walk", false);
                anim.SetBool("walking back", false);
                anim.SetBool("run", false);
                anim.SetBool("idle", true);
                anim.SetBool("turn right", false);
                anim.SetBool("turn left", false);

                // Turn animations are set only when standing still; while moving they keep their
                // last value.
                if (Input.GetKey(KeyCode.D))
                {
                    anim.SetBool("turn right", true);
                }
                if (Input.GetKey(KeyCode.A))
                {
                    anim.SetBool("turn left", true);
                }
            }





            if (Input.GetKey(KeyCode.D))
            {
                transform.Rotate(Vector3.up, rot * Time.deltaTime);
            }
            if (Input.GetKey(KeyCode.A))
            {
                transform.Rotate(-Vector3.up, rot * Time.deltaTime);
            }
        }
        // On the ground gravityForce is -1, which gives a small downward step every frame.
        moveDirection.y = gravityForce * Time.deltaTime;

        _char.Move(moveDirection);
        if (!_char.isGrounded)
        {
            // Falls speed up at 50 per second squared: a jump of 10 rises until gravityForce
            // reaches 0 after 0.2 seconds.
            gravityForce -= 50f * Time.deltaTime;
        }
        else { gravityForce = -1; }


      
        // The jump is checked after Move, so its upward speed applies from the next frame.
        if (Input.GetKeyDown(KeyCode.Space) && _char.isGrounded)
        {
            gravityForce = jumpPower;
            anim.SetTrigger("jump");

        }


    }
}

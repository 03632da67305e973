using UnityEngine;

public class move_S : MonoBehaviour
{
    public float Move = 0.2f;
    public float rot = 100f;
    Vector3 moveDirection;
    CharacterController _char;

    void Start()
    {
        _char = GetComponent<CharacterController>();


    }
    void Update()
    {
        if (Input.GetKey(KeyCode.I))
        {
            moveDirection = -transform.right * Move * Time.deltaTime;
        }
        else
        {
            moveDirection = new Vector3(0, 0, 0);
        }

        if (Input.GetKey(KeyCode.O))
        {
            transform.Rotate(Vector3.up, rot * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.P))
        {
            transform.Rotate(-Vector3.up, rot * Time.deltaTime);
        }

        // Nothing here adds a downward step, so only colliders change the body's height.
        _char.Move(moveDirection);
       
    }
}

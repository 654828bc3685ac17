// Stand-in for Unity's standard-asset CharacterMotor, written from its caller FPSInputController:
// each frame it moves by inputMoveDirection at a set speed, and inputJump makes it jump when it
// stands on the ground, the height where it started, to which gravity brings it back.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
    public Vector3 inputMoveDirection = Vector3.zero;
    public bool inputJump = false;
    public float speed = 10f;
    public float jumpSpeed = 20f;
    public float gravity = 40f;

    private float groundHeight;
    private float verticalSpeed;

    void Start()
    {
        groundHeight = transform.position.y;
    }

    void Update()
    {
        Vector3 position = transform.position + inputMoveDirection * speed * Time.deltaTime;
        if (inputJump && position.y <= groundHeight)
        {
            verticalSpeed = jumpSpeed;
        }
        verticalSpeed -= gravity * Time.deltaTime;
        position.y += verticalSpeed * Time.deltaTime;
        if (position.y <= groundHeight)
        {
            position.y = groundHeight;
            verticalSpeed = 0;
        }
        transform.position = position;
    }
}

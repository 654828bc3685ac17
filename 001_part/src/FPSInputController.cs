using UnityEngine;

// Require a character controller to be attached to the same game object
[RequireComponent(typeof(CharacterMotor))]
[AddComponentMenu("Character/FPS Input Controller")]

public class FPSInputController : MonoBehaviour
{
	private CharacterMotor motor;
	
	// Use this for initialization
	void Awake () 
	{
		// RequireComponent guarantees the CharacterMotor exists here.
		motor = GetComponent<CharacterMotor>();	
	}
	
	// Update is called once per frame
	void Update () 
	{	
		// Get the input vector from keyboard or analog stick
		Vector3 directionVector = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
	
		// Skipping zero input avoids dividing by a zero length.
		if (directionVector != Vector3.zero)
		{
			// Get the length of the direction vector and then normalize it
			// Dividing by the length is cheaper than normalizing when we already have the length anyway
			float directionLength = directionVector.magnitude;
			directionVector = directionVector / directionLength;
			
			// Make sure the length is no bigger than 1
			directionLength = Mathf.Min(1, directionLength);
			
			// Make the input vector more sensitive towards the extremes and less sensitive in the middle
			// This makes it easier to control slow speeds when using analog sticks
			directionLength = directionLength * directionLength;
			
			// Multiply the normalized direction vector by the modified length
			directionVector = directionVector * directionLength;
		}
		
		// Apply the direction to the CharacterMotor
		motor.inputMoveDirection = transform.rotation * directionVector;
		// isJump is only set here, never cleared, so clearing it is left to Movement.
		if (Input.GetKeyDown(KeyCode.Space)||Input.GetKeyDown (KeyCode.UpArrow)) {
			Movement.isJump= true;
		}
		// A spring's long jump also holds the jump input down.
		motor.inputJump = Movement.isJump || Movement.isLongJump;
	}
}

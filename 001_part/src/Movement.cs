using UnityEngine;

/// <summary>
/// Moves the character sideways one unit per frame for 15 frames per lane change. The flags are
/// static so that SwipeScript can set them.
/// </summary>
public class Movement : MonoBehaviour
{
    public static bool isRight = false;
    public static bool isLeft = false;
    public static bool isJump = false;
    public static bool isSlide = false;
    public static bool isLongJump = false;
    public static bool BoolForLongHeight = false;

    public int moveCountLeft;
    public int moveCountRight;
    public int moveCountJump;
    public int moveCountSlide;
    /// <summary>
    /// SwipeScript reads these so that it starts no lane change while one in the same direction is
    /// still running.
    /// </summary>
    public static bool isCurrentLeftMoving = false;
    public static bool isCurrentRightMoving = false;
    public static int moveCountLongJump = 0; 


	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
        // A second press is ignored until the current move clears isRight.
        if (Input.GetKeyDown(KeyCode.RightArrow) && !isRight)
        {
            isRight = true;
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow) && !isLeft)
        {
            isLeft = true;
        }
	    // 15 steps of Translate(-1) shift the character 15 units. The frame after the 15th step
	    // clears the flags and resets the counter, so one move spans 16 frames.
	    if (isLeft)
	    {
	        isCurrentLeftMoving = true;
            if (moveCountLeft < 15)
            {              
                transform.Translate(-1,0,0);                
                moveCountLeft += 1;
            }
            else
            {
                isLeft = false;
                moveCountLeft = 0;
                isCurrentLeftMoving = false;
            }
	    }

        if (isRight)
	    {
            isCurrentRightMoving = true;
            if (moveCountRight < 15)
            {               
                transform.Translate(1, 0, 0);
                moveCountRight += 1;
            }
            else
            {
                isRight = false;
                moveCountRight = 0;
                isCurrentRightMoving = false;
            }
	    }
        // The jump input is held for 15 frames, then cleared so that the next press jumps again.
        if (isJump)
        {
            if (moveCountJump < 15)
            {
                moveCountJump += 1;
            }
            else
            {
                isJump = false;
                moveCountJump = 0;
            }
        }

        // A slide cancels the jump input, tilts the character 5 degrees a frame for 15 frames,
        // then turns it back upright.
        if (isSlide)
        {
            if (isJump)
            {
                isJump = false;
            }
          
           
            if (moveCountSlide < 15)
            {               
                transform.Rotate(5,0,0);
                moveCountSlide += 1;
            }
            else
            {
                isSlide = false;
                transform.Rotate(-5 * moveCountSlide, 0, 0);
                moveCountSlide = 0;
            }
        }

        // A spring's long jump lifts the character one unit a frame for 15 frames on top of the
        // jump, so it goes higher than a key jump.
        if (isLongJump)
        {
            if (moveCountLongJump < 15)
            {
                if (BoolForLongHeight)
                {
                    transform.Translate(0, 1, 0);
                }
                moveCountLongJump += 1;
            }
            else
            {
                isLongJump = false;
                BoolForLongHeight = false;
                moveCountLongJump = 0;
            }
        }
	}
}

/*
 * Turns touch swipes into lane changes and jumps by setting Movement's static flags. Each swipe is
 * measured from where its touch began. Once it passes 10 pixels it is acted on one time, and
 * hasSwiped blocks further action until the touch ends. The script tracks its own lane (left,
 * middle or right), so it ignores a swipe further toward an edge it is already on.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour
{
    private float distance;
    private bool hasSwiped;
    private bool isLeft;
    private bool isRight;
    /// <summary>
    /// The lane flags start with only the middle lane set.
    /// </summary>
    private bool isMiddle = true;

    private Touch initialTouch = new Touch();

    void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                initialTouch = touch;
            }
            else if (touch.phase == TouchPhase.Moved && !hasSwiped)
            {
                // Start minus current: positive x means the finger moved left, and y <= 0 means it
                // moved up or not down. For a start of (100,200) and a current point of (80,205),
                // x=20, y=-5 and the distance is about 20.6, so this counts as a left swipe.
                float x = initialTouch.position.x - touch.position.x;
                float y = initialTouch.position.y - touch.position.y;
                distance = Mathf.Sqrt(x * x + y * y);
                bool isHorizontal = Mathf.Abs(x) > Mathf.Abs(y);

                if (distance > 10f)
                {
                    if (isHorizontal == true && x > 0 && isLeft == false)
                    {
                        // A left swipe is ignored while a left move is still running.
                        if (Movement.isCurrentLeftMoving == false)
                        {
                            Movement.isLeft = true;

                            // From the middle lane this moves to the left lane; from the right
                            // lane it returns to the middle.
                            if (isMiddle == true && isLeft == false)
                            {
                                isLeft = true;
                                isMiddle = false;
                            }
                            else if (isRight == true)
                            {
                                isMiddle = true;
                                isRight = false;
                            }
                        }

                    }
                    else if (isHorizontal == true && x <= 0 && isRight == false)
                    {
                        if (Movement.isCurrentRightMoving == false)
                        {
                            Movement.isRight = true;
                            if (isMiddle == true && isRight == false)
                            {
                                isRight = true;
                                isMiddle = false;
                            }
                            else if (isLeft == true)
                            {
                                isMiddle = true;
                                isLeft = false;
                            }
                        }
                    }
                    else if (isHorizontal == false && y <= 0)
                    {
                        // An upward swipe starts a normal jump and clears the long jump's
                        // extra-height flag.
                        Movement.BoolForLongHeight = false;
                        Movement.isJump = true;
                    }

                    // This is set even when no branch acted, as for a downward swipe, so that
                    // touch triggers nothing more.
                    hasSwiped = true;
                }
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                // Ending the touch clears the start point and re-arms swipe detection.
                initialTouch = new Touch();
                hasSwiped = false;
            }
        }
    }
}

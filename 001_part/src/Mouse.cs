/*
 * Nods the object about its X axis by 0.2 degrees each physics step, 3 degrees over 15 steps, then
 * back; at 30 the counter restarts.
 */
using UnityEngine;

public class Mouse : MonoBehaviour
{
    public int counter = 0;

	// Use this for initialization
	void Start () {
	
	}

    void FixedUpdate()
    {
        if (counter < 15)
        {
            transform.Rotate(0.2f, 0, 0);
            counter += 1;
        }
        else if (counter >= 15 && counter < 30)
        {
            transform.Rotate(-0.2f, 0, 0);
            counter += 1;
        }
        else if (counter >= 30)
        {
            counter = 0;
        }
    }
}

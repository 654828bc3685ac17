/*
 * Rocks the object about its X axis by 6 degrees each physics step, 90 degrees over 15 steps, then
 * back; at 30 the counter resets.
 */
using UnityEngine;

public class Hands : MonoBehaviour
{

    public int counter = 0;
	// Use this for initialization
	void Start () {
	
	}

    void FixedUpdate()
    {
        if (counter < 15)
        {
            transform.Rotate(6,0,0);
            counter += 1;
        }
        else if (counter >= 15 && counter < 30)
        {
            transform.Rotate(-6,0,0);
            counter += 1;
        }
        else if (counter >= 30)
        {
            counter = 0;
        }
    }
}

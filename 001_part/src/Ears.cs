/*
 * Swings the object about its Y axis by 2 degrees each physics step: 15 steps out, 15 back, then
 * one idle step resets the counter.
 */
using UnityEngine;

public class Ears : MonoBehaviour
{
    public int counter = 0;

	// Use this for initialization
	void Start () {
	
	}

    void FixedUpdate()
    {
        if (counter < 15)
        {
            transform.Rotate(0, 2, 0);
            counter += 1;
        }
        else if (counter >= 15 && counter < 30)
        {
            transform.Rotate(0, -2, 0);
            counter += 1;
        }
        else if (counter >= 30)
        {
            counter = 0;
        }
    }
}

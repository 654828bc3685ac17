using UnityEngine;

/// <summary>
/// Holds only a public counter, which Unity exposes in the Inspector.
/// </summary>
public class RotationShining : MonoBehaviour {

    public int counter = 0;
	// Use this for initialization
	void Start () {
	
	}
}

/*
 * Touching an Obstacle overwrites the saved Score with this run's coins, then loads the scene
 * named by gameOver.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	public string gameOver;
	
	void OnTriggerEnter(Collider other){
		if (other.tag == "Obstacle") {
			Debug.Log ("Other object is a Obstacle");
			PlayerPrefs.SetInt("Score", CoinCounter.coins);
			Application.LoadLevel(gameOver);
			
		}
		
	}


}

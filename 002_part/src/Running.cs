/*
 * Moves its object along local Z at 90 units per second.
 */
using UnityEngine;

[System.Serializable] public class Running : MonoBehaviour {

     public virtual void Start () {

     }

     public virtual void Update (){
         // Scaling by deltaTime keeps speed independent of frame rate.
         transform.Translate(0,0,90*Time.deltaTime);
     }
}

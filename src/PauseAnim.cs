/* Animation of when the player pauses */

using UnityEngine;

public class PauseAnim : MonoBehaviour
{
	public Animator PauseAnimation;

	void Start ()
	{
		// Replaces any Inspector-assigned Animator with the one on this GameObject.
		PauseAnimation = GetComponent<Animator> (); 
	}

	void Update ()
	{
        if (GameManager.CheckPause == 1)
        {
			PauseAnimation.Play ("PuaseAnim"); 
			// Clearing the flag plays the state once per request instead of restarting it every
			// frame.
			GameManager.CheckPause = 0; 
		}
	}
}

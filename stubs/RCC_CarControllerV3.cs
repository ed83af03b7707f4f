/* Stand-in for the car controller asset RCC_CarControllerV3: no driving here, only the engine
   sound that the goal mutes. */

using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public AudioSource engineSoundOn;

	void Start()
	{
		engineSoundOn = gameObject.AddComponent<AudioSource>();
	}
}

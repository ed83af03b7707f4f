using UnityEngine;
using System.Collections;

public class MenuCarRotating : MonoBehaviour {
	private int checkwait;

	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		StartCoroutine(WaitPlease());
		if(checkwait == 1){
			// 30 degrees per second around Y; a full turn takes 12 seconds.
			gameObject.transform.Rotate(0,30 * Time.deltaTime, 0);
		}
	}

	IEnumerator WaitPlease() {
		yield return new WaitForSeconds(.5f);
		checkwait = 1;
	}
}

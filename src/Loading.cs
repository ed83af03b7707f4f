/*
 * Loads the scene at build index 1 as soon as it starts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour 
{
	void Start () 
	{
		Application.LoadLevel (1);
	}

	void Update () 
	{
		
	}
}

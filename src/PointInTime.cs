/*
 * Holds one position and rotation pair, both set by its constructor.
 */
using UnityEngine;

public class PointInTime { 
	public Vector3 position;
	public Quaternion rotation;
	
	public PointInTime (Vector3 _position, Quaternion _rotation) { 
		position = _position; 
		rotation = _rotation; 
	}
}

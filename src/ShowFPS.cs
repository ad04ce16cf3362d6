/*
 * Sets the application's target frame rate to 60 when the component wakes.
 */
using UnityEngine;
public class ShowFPS : MonoBehaviour {
	void Awake()
	{
		Application.targetFrameRate = 60;
	}
}

/*
 * Fixes screen size, retina flag and the "2x/" resource prefix on mainMenu in Awake, then caps the
 * frame rate at 60 and loads the "mainMenu" scene in Start.
 */
using UnityEngine;

[System.Serializable]
public class startup : MonoBehaviour
{
	public virtual void Awake()
	{
		mainMenu.SCREEN_WIDTH = 1080;
		mainMenu.SCREEN_HEIGHT = 640;
		mainMenu.retinaDisplay = true;
		mainMenu.iPadDevice = false;
		mainMenu.resourcePrefix = "2x/";
		mainMenu.mul = 2;
	}
	
	public virtual void Start()
	{
		Application.targetFrameRate = 60;
		Application.LoadLevel("mainMenu");
	}
	
}

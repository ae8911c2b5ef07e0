/*
 * Enumerations with explicit int values shared across the game for control stages, menu screens,
 * game modes, guide and hand options, click areas and player turn.
 */
using UnityEngine;

[System.Serializable]
public enum CONTROLS : int
{
	/// <summary>
	/// Explicit numbers keep each name tied to a fixed int wherever values are cast or stored.
	/// </summary>
	SET_POWER = 0,
	SWING = 1,
	DRAG = 2,
}

[System.Serializable]
public enum CUR_SCREEN : int
{
	MAIN_MENU = 0,
	TWO_PLAYER_ENTER_NAME = 1,
	CHALLNEGE_SELECT = 2,
	SETTINGS = 3,
	STATS = 4,
	ABOUT = 5,
	INSTRUCTIONS = 6,
	QUIT_WINDOW = 7,
}

[System.Serializable]
public enum GAME_MODE : int
{
	TIME_TRIAL = 0,
	MATRIX_MODE = 1,
	TWO_PLAYER_15_BALL = 2,
	CHALLENGE = 3,
}

[System.Serializable]
public enum GUIDE_MODE : int
{
	Standard = 0,
	Expert = 1,
}

[System.Serializable]
public enum HAND_MODE : int
{
	Right = 0,
	Left = 1,
}

[System.Serializable]
public enum MOUSE_CLICK_AREA : int
{
	TOP = 0,
	RIGHT = 1,
	BOTTOM = 2,
	LEFT = 3,
}

[System.Serializable]
public enum TURN : int
{
	PLAYER_1 = 0,
	PLAYER_2 = 1,
}

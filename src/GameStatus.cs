/*
 * Die reloads the loaded scene, NextLevel advances currentLevel and loads that build index, and
 * Exit loads scene 0.
 */
using UnityEngine;

public class GameStatus : MonoBehaviour {

	public static int currentLevel = 1;

	public static void Die(){

		Application.LoadLevel (Application.loadedLevel);
	}

	public static void NextLevel(){

		currentLevel ++;

		Application.LoadLevel (currentLevel);
	}

	public void Reset(){
		Application.LoadLevel (Application.loadedLevel);
	}

	public void Exit(){
		Application.LoadLevel (0);
	}
}

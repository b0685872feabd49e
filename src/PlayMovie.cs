/*
 * Plays MOVIE.mp4 full screen, skippable by touch, then loads the Menu scene.
 */
using UnityEngine;

public class PlayMovie : MonoBehaviour {

	void Start () {

		Handheld.PlayFullScreenMovie("MOVIE.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
		Application.LoadLevel("Menu");
	}
}

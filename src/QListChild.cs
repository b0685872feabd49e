/*
 * Holds the widgets and the id for one question entry, set in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class QListChild
{
	public UILabel discription;
	public UISprite pannel, star;
	public GameObject gameobject;
	public int id;
}

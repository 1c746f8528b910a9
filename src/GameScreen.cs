/*
 * Base for menu screens: Init stores the first child as the panel that Show and Hide toggle, so
 * Init must run first. SetScreen hides, and ChangeScreen raises ChangeScreenTo.
 */
using UnityEngine;
using System;

public abstract class GameScreen : MonoBehaviour
{

	GameObject Back;

	public event Action<MenuScreen> ChangeScreenTo;

	protected void ChangeScreen (MenuScreen screen)
	{		
		if (ChangeScreenTo != null) {
			ChangeScreenTo (screen);
		}
	}



	public virtual void Init ()
	{
		Back = transform.GetChild (0).gameObject;
	}

	public virtual void Show ()
	{
		Back.SetActive (true);
	}

	public virtual void Hide ()
	{
		Back.SetActive (false);
	}

	public virtual void SetScreen (MenuScreen screen)
	{
		Hide ();
	}
}

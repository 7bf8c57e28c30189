/*
 * Makes a sprite act as a screen button. Pressing inside its screen rectangle shows texture2. Any
 * release restores texture1 and raises Touch_down_click if the release is inside.
 */
using System;
using UnityEngine;

public class Dailogesbutton : MonoBehaviour {

	public Sprite texture1;
	public Sprite texture2;
    public event Action Touch_down_click;
	private SpriteRenderer render;

    public bool isShow = true;

	// Use this for initialization
	void Start () {
		render = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	
		// The mouse y is flipped to match the top-down rectangle from createRect.
		Vector2 mousePos = new Vector2 (Input.mousePosition.x,Screen.height - Input.mousePosition.y);
		if (Input.GetMouseButtonDown (0)) {
			if (createRect().Contains(mousePos)) {
		   	   render.sprite = texture2;
			}
		} else if (Input.GetMouseButtonUp (0)) {
			render.sprite = texture1;
			if (createRect().Contains(mousePos)) {
                if(Touch_down_click != null)
			     Touch_down_click();
			}

		}

	}

	Rect createRect()
	{
		// Centred on the object's screen position and sized from the sprite's pixel rect scaled
		// through Utils.
		return (new Rect (Camera.main.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width) / 2, Screen.height - Camera.main.WorldToScreenPoint(transform.position).y - Utils.getY(render.sprite.rect.height) / 2, Utils.getX(render.sprite.rect.width), Utils.getY(render.sprite.rect.height)));
	}
}

/*
 * Turns a sprite into a press button: a press inside its on-screen rectangle swaps in the second
 * sprite, and a release restores the first and raises the click event if still inside.
 */
using UnityEngine;
using System;

public class Button : MonoBehaviour {
	public Sprite texture1;
	public Sprite texture2;

	private SpriteRenderer render;

	public event Action TouchDown_Click_Event;
	// Use this for initialization
	void Start () {

		Screen.orientation = ScreenOrientation.LandscapeLeft;

		render = gameObject.GetComponent<SpriteRenderer>();
	}


	// Update is called once per frame
	void Update () {
	if(!MainMenuSceneScript.disableButtons)
	 {
	  // Y is flipped to match the top-down rectangle built by createRect.
	  Vector2 touchPos = new Vector2(Input.mousePosition.x, Screen.height - 
                        Input.mousePosition.y);
	  if(Input.GetMouseButtonDown(0))  
		{
		  if(createRect().Contains(touchPos)){
		     render.sprite = texture2;
		}
			
	}else{
		// The sprite resets on any release, but the event fires only inside.
		if(Input.GetMouseButtonUp(0)){
		  render.sprite = texture1;
		 if(createRect().Contains(touchPos)){			  
			 if(TouchDown_Click_Event != null){
			TouchDown_Click_Event();
			 }
		  }
		}
	  }
	 }
}
	private Rect createRect(){
	return new Rect(Camera.main.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width)/2, Screen.height - Camera.main.WorldToScreenPoint(transform.position).y - Utils.getY(render.sprite.rect.height)/2, Utils.getX(render.sprite.rect.width), 			(Utils.getY(render.sprite.rect.height)));
}
}

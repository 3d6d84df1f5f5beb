/*
 * Sets up an 800x600 windowed display and a custom cursor at startup, and keeps the game running
 * when the window loses focus. Each frame it swaps the cursor texture while the left button is
 * held and quits on Escape.
 */
using UnityEngine;

public class ApplicationCtrlScr : MonoBehaviour {

	public Texture2D t2DOff;
	public Texture2D t2DOn;
	public Vector2 hotSpot = Vector2.zero;
	public CursorMode cursorMode = CursorMode.Auto;

	void Awake () {
		Screen.SetResolution (800, 600, false);

		Cursor.SetCursor (t2DOn, hotSpot, cursorMode);
		Application.runInBackground = true;
	}

	void Update () {
	
		if(Input.GetMouseButton(0)){
			Cursor.SetCursor (t2DOn, hotSpot, cursorMode);
		}
		else{
			Cursor.SetCursor (t2DOff, hotSpot, cursorMode);
		}

		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
	}
}

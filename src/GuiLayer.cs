/*
 * Draws a top banner, a label and a button returning to StartMenu. Everything is laid out for a
 * 1024x768 screen.
 */
using UnityEngine;
/// <summary>
/// Example class only for test display
/// </summary>
public class GuiLayer : MonoBehaviour {

	void OnGUI()
	{
		
		
		
		// Scales the 1024x768 reference layout to the actual screen, so the fixed rects below keep
		// their relative placement.
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width/1024.0f,Screen.height/768.0f,1));
		GUI.Box(new Rect(0,-4, 1024, 30),string.Empty) ;
		
		GUILayout.Label("Multi layers/camera example and reserved area");
		
		
		if(GUI.Button (new Rect( 412,700,200,50), "Main menu"))
		{
			Application.LoadLevel("StartMenu");
		}
	
	}
}

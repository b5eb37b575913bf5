/*
 * Shows frame time and frames per second in white in the top-left corner. The frame time is an
 * average that moves 10% toward each new delta.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    float deltaTime = 0.0f;

    void Update ()
    {
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI ()
    {
		int width = Screen.width, height = Screen.height;
	
        GUIStyle style = new GUIStyle();

        // Sizes are integer percentages of screen height: 1080 gives a 21-pixel band and font.
        Rect rect = new Rect(0, 0, width, height * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = height * 2 / 100;
        style.normal.textColor = new Color (1.0f, 1.0f, 1.0f, 1.0f);
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
	
        GUI.Label(rect, text, style);
    }
}

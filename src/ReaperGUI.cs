/*
 * Draws a volume slider beside its label on each OnGUI pass. Its value runs from 0 to 5, starts at
 * 1 and is kept in _mySlider. The layout comes from the screen size, read once in Awake.
 */
using UnityEngine;

public class ReaperGUI : MonoBehaviour 
{
    private float _xPos;
    private float _yPos;
    private float _incrementalX;
    private float _incrementalY;
    private float _sliderWidth;
    private float _sliderHeight;

    private float _mySlider = 1.0f;



	// Use this for initialization
	void Awake () 
    {
        _xPos = Screen.width / 2.5f;
        _yPos = Screen.height / 2;

        _incrementalX = Screen.width / 10;
        _incrementalY = Screen.height / 10;

        _sliderWidth = Screen.width / 4;
        _sliderHeight = Screen.height / 100;
	}
	

	void OnGUI()
    {
        _mySlider = LabelSlider(new Rect(_xPos - _sliderWidth, _yPos, _sliderWidth, _sliderHeight), _mySlider, 5.0f, "Volume");
    }



    private float LabelSlider(Rect screenRect, float sliderValue, float sliderMaxValue, string labelText)
    {
        GUI.Label(screenRect, labelText);
        // The label and slider share one rect, and moving x by its width puts the slider right of
        // the label: a screen 1000 wide gives the label x 150 and the slider x 400.
        screenRect.x += screenRect.width;
        sliderValue = GUI.HorizontalSlider(screenRect, sliderValue, 0.0f, sliderMaxValue);
        return sliderValue;
    }
}

using UnityEngine;

public class HPTextUI : MonoBehaviour {

	/// <summary>
	/// Holds only the label that InitHDText fills.
	/// </summary>
	public UILabel label;

	/// <summary>
	/// Inits the text of the HD.
	/// </summary>
	/// <param name="textStr">Text string.</param>
	public void InitHDText(string textStr,Color color){
		label.text = textStr;
		label.color = color;
	}
}

using UnityEngine;

public class WarningWindowUI : MonoBehaviour {

	public UILabel TitleLabel;
	public UILabel TextLabel;

	/// <summary>
	/// Shows the window with its title and text.
	/// </summary>
	public void ShowWindow(string title,string text){
		TitleLabel.text = title;
		TextLabel.text = text;
		this.gameObject.SetActive(true);
	}
}

using UnityEngine;

public class InfoControl : MonoBehaviour {
	/// <summary>
	/// 信息面板组件
	/// </summary>
	public UITextList textL;
	
	private float disableTime;
	
	void Start(){
		// Messages broadcast as "AddInfo" go to the log; the listener is never removed here.
		Messenger.AddListener<string>("AddInfo",this.AddInfo);
	}
	
	/// <summary>
	/// Adds the info.
	/// </summary>
	/// <param name="str">Str.</param>
	public void AddInfo(string str){
		textL.Add(str);
	}
}

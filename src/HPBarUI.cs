using UnityEngine;

/// <summary>
/// The back bar trails the front bar and shrinks at BarBackReduceSpeed per second until it reaches
/// the current value.
/// </summary>
public class HPBarUI : MonoBehaviour {
	
	public UIProgressBar bar;
	public UIProgressBar barBack;
	public UILabel LaName;
	public float BarBackReduceSpeed = 0.1f;

	void Update(){
		if(bar.value < barBack.value){
			barBack.value -= Time.deltaTime * BarBackReduceSpeed;
		}
		// Foregrounds at exactly 0 are hidden so no sliver shows.
		bar.foregroundWidget.gameObject.SetActive(bar.value != 0);
		barBack.foregroundWidget.gameObject.SetActive(barBack.value != 0);
	}
	
	/// <summary>
	/// Updates the rota.
	/// </summary>
	/// <param name="angle">Angle.</param>
	public void UpdateRota(float angle){
		// The parent's rotation sign picks fill direction; the name label is turned 180° on the
		// other side to keep its text readable.
		if(angle > 0f){
			this.bar.fillDirection = UIProgressBar.FillDirection.LeftToRight;
			LaName.transform.localEulerAngles = new Vector3(0f,0f,0f);
			this.barBack.fillDirection = UIProgressBar.FillDirection.LeftToRight;
		}else{
			this.bar.fillDirection = UIProgressBar.FillDirection.RightToLeft;
			LaName.transform.localEulerAngles = new Vector3(0f,180f,0f);
			this.barBack.fillDirection = UIProgressBar.FillDirection.RightToLeft;
		}
	}
	
	/// <summary>
	/// Updates the value.
	/// </summary>
	/// <param name="atValue">At value.</param>
	/// <param name="maxValue">Max value.</param>
	public void UpdateBar(int atValue,int maxValue){
		// A maxValue of 0 gives NaN or infinity, not an exception.
		this.bar.value = (float)atValue / maxValue;
	}
	
	/// <summary>
	/// Inits the name of the bar.
	/// </summary>
	/// <param name="myName">My name.</param>
	/// <param name="level">Level.</param>
	public void InitBarName(string myName,int level){
		LaName.text = level.ToString() + "." + myName;
	}
}

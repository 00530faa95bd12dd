/*
 * Sits under an enemy object and reads EnemyProperty from its parent. For a non-boss, Start builds
 * a health bar from HDBarGa under CreatePosi and labels it with the parent's name, level and
 * nameColor. Update then flips the bar each frame to match the parent's facing. For bosses no bar
 * is made, so Update and UpdateBar do nothing. InstanceText spawns floating text at CreatePosi for
 * any enemy.
 */
using UnityEngine;

public class HPTextControl : MonoBehaviour {

	public GameObject HDBarGa;
	public GameObject HDTextGa;
	public Transform CreatePosi;
	/// <summary>
	/// Read only in Start, so a change takes effect only if set before Start runs.
	/// </summary>
	[HideInInspector]
	public Color nameColor = Color.white;
	
	private HPBarUI barScript;
	private bool isBoss;
	
	void Start(){
		isBoss = transform.parent.GetComponent<EnemyProperty>().IsBoss;
		if(!isBoss){
			GameObject instanceGa = Instantiate(HDBarGa, Vector3.zero, Quaternion.identity)as GameObject;
			barScript = instanceGa.GetComponent<HPBarUI> ();
			instanceGa.transform.parent = CreatePosi;
			instanceGa.name = "Bar";
			instanceGa.transform.localPosition = Vector3.zero;
			barScript.LaName.color = nameColor;
			barScript.InitBarName (transform.parent.name,transform.parent.GetComponent<EnemyProperty>().Level);
		}
	}
	
	void Update(){
		if(!isBoss){
			// Passes the rotation quaternion's y component, not degrees; UpdateRota only checks
			// whether it is positive.
			barScript.UpdateRota(transform.parent.localRotation.y);
		}
	}
	
	/// <summary>
	/// Updates the bar.
	/// </summary>
	/// <param name="atValue">At value.</param>
	/// <param name="maxValue">Max value.</param>
	public void UpdateBar(int atValue,int maxValue){
		if(!isBoss){
			barScript.UpdateBar(atValue,maxValue);
		}
	}
	
	/// <summary>
	/// Instances the text.
	/// </summary>
	/// <param name="hdValue">Hd value.</param>
	public void InstanceText(string hdValue,Color color){
		GameObject instanceGa = Instantiate(HDTextGa, Vector3.zero, Quaternion.identity)as GameObject;
		instanceGa.transform.parent = CreatePosi;
		instanceGa.transform.localPosition = Vector3.zero;
		// Detaching keeps the world position just taken from CreatePosi, so the text stays put
		// instead of following the enemy.
		instanceGa.transform.parent = null;
		instanceGa.name = "HDText";
		instanceGa.GetComponent<HPTextUI>().InitHDText(hdValue,color);
	}
}

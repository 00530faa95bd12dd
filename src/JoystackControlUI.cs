using UnityEngine;

public class JoystackControlUI : MonoBehaviour {

	/// <summary>
	/// 移动最大距离.
	/// </summary>
	[SerializeField]
	private float MoveMaxDistance = 150f;
	/// <summary>
	/// 启动移动的最短距离.
	/// </summary>
	[SerializeField]
	private float ActiveMoveDistance = 1f;
	/// <summary>
	/// 在父类中改变这个属性就能获取当前移动量.
	/// </summary>
	[HideInInspector]
	public Vector3 MovePosiNorm;
	/// <summary>
	/// 在父类中改变这个属性就能获取当前固定方向量.
	/// </summary>
	[HideInInspector]
	public Vector3 FiexdMovePosiNorm;

	/// <summary>
	/// The origin.
	/// </summary>
	private Vector3 Origin;
	private bool isDrag;
	private Vector2 TouchPosi;
	private float dis;
	
	void Start () {
		Origin = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		TouchControlUI();
		if(isDrag){
			// While dragging, the knob follows the latest touch taken from the left half of the
			// screen.
			transform.position = UICamera.currentCamera.ScreenToWorldPoint(TouchPosi);
		}
		dis = Vector3.Distance(transform.localPosition, Origin);
		if(dis >= MoveMaxDistance){
			// Clamps to the rim, e.g. offset 300 with max 150 is halved.
			transform.localPosition = Origin + (transform.localPosition - Origin) * MoveMaxDistance / dis;
		}
		// Offsets within ActiveMoveDistance count as no input.
		if(Vector3.Distance(transform.localPosition, Origin) > ActiveMoveDistance){
			MovePosiNorm = (transform.localPosition - Origin).normalized;
		}else{
			MovePosiNorm = Vector3.zero;
		}
		JudgeAngleMove();
	}
	
	/// <summary>
	/// No the drag.
	/// </summary>
	public void NoDrag(){
		isDrag = false;
	}
	
	/// <summary>
	/// Yes the drag.
	/// </summary>
	public void YesDrag(){
		isDrag = true;
	}
	
	/// <summary>
	/// Releases the origin posi.
	/// </summary>
	public void ReleaseOriginPosi(){
		transform.localPosition = Origin;
	}
	
	/// <summary>
	/// Judges the angle move.
	/// </summary>
	private void JudgeAngleMove(){
	//核心代码：反正切函数，根据对边比邻边值求出弧度，再根据弧度求出度数
		float radian = Mathf.Atan ((transform.localPosition.y-Origin.y)/(transform.localPosition.x-Origin.x));
		float angle = radian*180/3.14f;
		float directionY = (transform.localPosition - Origin).normalized.y;
		if(Vector3.Distance(transform.localPosition, Origin) > ActiveMoveDistance){
			// Snaps to eight directions in 45° sectors: vertical ±0.8, horizontal ±1, diagonals
			// ±0.65.
			bool isVertical = angle < -67.5 && angle > -90 || angle > 67.5 && angle < 90;
			if(directionY >= 0 && isVertical){
				FiexdMovePosiNorm = new Vector3(0,0.8f,0);
			}else if(directionY <= 0 && isVertical){
				FiexdMovePosiNorm = new Vector3(0,-0.8f,0);
			}else if(directionY >= 0 && angle < 0 && angle > -22.5 || directionY <= 0 && angle > 0 && angle < 22.5){
				FiexdMovePosiNorm = new Vector3(-1,0,0);
			}else if(directionY >= 0 && angle < 22.5 && angle > 0 || directionY <= 0 && angle > -22.5 && angle < 0){
				FiexdMovePosiNorm = new Vector3(1,0,0);
			}else if(directionY > 0 && angle < -22.5 && angle > -67.5){
				FiexdMovePosiNorm = new Vector3(-0.65f,0.65f,0);
			}else if(directionY > 0 && angle < 67.5 && angle > 22.5){
				FiexdMovePosiNorm = new Vector3(0.65f,0.65f,0);
			}else if(directionY < 0 && angle < 67.5 && angle > 22.5){
				FiexdMovePosiNorm = new Vector3(-0.65f,-0.65f,0);
			}else if(directionY < 0 && angle < -22.5 && angle > -67.5){
				FiexdMovePosiNorm = new Vector3(0.65f,-0.65f,0);
			}
		}else{
			FiexdMovePosiNorm = Vector3.zero;
		}
	}
	
	/// <summary>
	/// 触屏UI控制
	/// </summary>
	private void TouchControlUI(){
		bool isTouchHalfScreen = false;
		foreach (Touch touch in Input.touches) {
			// A finger that moves or is held still drags the knob; an ended touch lets it go.
			if(touch.phase != TouchPhase.Ended){
				//只响应左侧屏幕
			   if(touch.position.x < Screen.width/2){ 
					isTouchHalfScreen = true;
					isDrag = true;
					TouchPosi = touch.position;
				}
			}
		}
		if(Input.touchCount == 0 || !isTouchHalfScreen){
			isDrag = false;
			ReleaseOriginPosi ();
		}
	}
}

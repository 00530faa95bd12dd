// Stand-in for the NGUI widget kit: the widgets' state that src/ sets and reads, with no drawing.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
	public int depth;
	public Vector2 localSize;
	public void SetDimensions(int w, int h){ localSize = new Vector2(w, h); }
}

public class UISprite : UIWidget {
	public string spriteName;
}

public class UILabel : UIWidget {
	public string text;
}

public class UIProgressBar : MonoBehaviour {
	public enum FillDirection { LeftToRight, RightToLeft }
	public FillDirection fillDirection;
	public UIWidget foregroundWidget;
	float mValue = 1f;
	/// <summary>
	/// Kept within 0..1, as the real bar keeps it.
	/// </summary>
	public float value { get { return mValue; } set { mValue = System.Math.Clamp(value, 0f, 1f); } }
}

/// <summary>
/// Lays its active children out in order, one cell apart in a row.
/// </summary>
public class UIGrid : MonoBehaviour {
	public float cellWidth = 200f;
	public void Reposition(){
		int i = 0;
		foreach(Transform child in transform){
			if(child.gameObject.activeSelf) child.localPosition = new Vector3(cellWidth * i++, 0, 0);
		}
	}
}

public class UITextList : MonoBehaviour {
	public List<string> lines = new List<string>();
	public void Add(string text){ lines.Add(text); }
}

public class UICamera : MonoBehaviour {
	public static Camera currentCamera;
}

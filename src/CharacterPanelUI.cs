/*
 * Fills the character stats panel from the CharacterProperty component on the scene object
 * "_InitCharacter", once on Start and again whenever other code calls UpdatePropertyUI.
 * UpdatePropertyUI picks a class title and portrait sprite from the character type, then writes
 * the level, HP, MP and experience, the five base stats and the secondary stats. Each secondary
 * stat goes through TransitionStr, which asks PropertyIsFloat whether that stat is a ratio. Ratios
 * are shown as percentages with two decimals, and the rest as whole numbers.
 */
using UnityEngine;

public class CharacterPanelUI : MonoBehaviour {

	/// <summary>
	/// 人物头像
	/// </summary>
	public UISprite CharacterLogo;
	/// <summary>
	/// 人物类型和等级
	/// </summary>
	public UILabel CharacterTypeAndLevelLabel;
	/// <summary>
	/// 人物生命
	/// </summary>
	public UILabel HPLabel;
	/// <summary>
	/// 人物法力
	/// </summary>
	public UILabel MPLabel;
	/// <summary>
	/// 人物经验
	/// </summary>
	public UILabel EXPLabel;
	/// <summary>
	/// 经验条
	/// </summary>
	public UIProgressBar ExpBar;
	/// <summary>
	/// 力量
	/// </summary>
	public UILabel MightLabel;
	/// <summary>
	/// 智慧
	/// </summary>
	public UILabel WitLabel;
	/// <summary>
	/// 敏捷
	/// </summary>
	public UILabel NimblenessLabel;
	/// <summary>
	/// 体质
	/// </summary>
	public UILabel ConsituionLabel;
	/// <summary>
	/// 意志
	/// </summary>
	public UILabel WillpowerLabel;
	/// <summary>
	/// 暴击
	/// </summary>
	public UILabel BJLabel;
	/// <summary>
	/// 闪避
	/// </summary>
	public UILabel HBLabel;
	/// <summary>
	/// 命中
	/// </summary>
	public UILabel MZLabel;
	/// <summary>
	/// 攻击力
	/// </summary>
	public UILabel GJLLabel;
	/// <summary>
	/// 防御力
	/// </summary>
	public UILabel FYLLabel;
	/// <summary>
	/// 普通攻击速度
	/// </summary>
	public UILabel PTGJSDLabel;
	/// <summary>
	/// 移动速度
	/// </summary>
	public UILabel YDSDLabel;
	/// <summary>
	/// 体力恢复速度
	/// </summary>
	public UILabel HPHFSDLabel;
	/// <summary>
	/// 法力恢复速度
	/// </summary>
	public UILabel MPHFSDLabel;


	private CharacterProperty myProperty;

	void Start(){
		// If no object named "_InitCharacter" exists, Find returns null and this line throws, so
		// the panel never fills.
		myProperty = GameObject.Find ("_InitCharacter").GetComponent<CharacterProperty>();
		// myProperty stays null until Start runs, so any call to UpdatePropertyUI before then
		// throws.
		UpdatePropertyUI ();
	}

	/// <summary>
	/// Updates the property user interface.
	/// </summary>
	public void UpdatePropertyUI(){
		// A CharacterType with no case below leaves typeName empty and keeps whatever sprite the
		// logo already had.
		string typeName = string.Empty;
		switch(myProperty.CharacterType){
		case AtCharacterTypeEnum.MJK_Man:
			typeName = "SwordHero Boy";
			CharacterLogo.spriteName = "CharacterLogo1";
			break;
		case AtCharacterTypeEnum.MJK_Woman:
			typeName = "SwordHero Girl";
			CharacterLogo.spriteName = "CharacterLogo2";
			break;
		case AtCharacterTypeEnum.SJS_Man:
			typeName = "SwordMan";
			CharacterLogo.spriteName = "CharacterLogo1";
			break;
		case AtCharacterTypeEnum.SJS_Woman:
			typeName = "SwordWoman";
			CharacterLogo.spriteName = "CharacterLogo2";
			break;
		}
		// For example, level 5 with MJK_Woman gives "LV5 SwordHero Girl".
		CharacterTypeAndLevelLabel.text = "LV" + myProperty.C_property.Level + " " + typeName;

		HPLabel.text = myProperty.C_property.MaxHp + "/" + myProperty.C_property.MaxHp;
		MPLabel.text = myProperty.C_property.MaxMp + "/" + myProperty.C_property.MaxMp;
		EXPLabel.text = myProperty.C_property.CurExp + "/" + myProperty.C_property.MaxExp;
		// Casting before dividing avoids integer division, so CurExp 30 and MaxExp 120 fill the
		// bar to 0.25 instead of 0.
		ExpBar.value = (float)myProperty.C_property.CurExp / myProperty.C_property.MaxExp;

		MightLabel.text = "Power：" + myProperty.C_property.GetBasePropertyValue(BasePropertyEnum.Might);
		WitLabel.text = "IQ：" + myProperty.C_property.GetBasePropertyValue(BasePropertyEnum.Wit);
		NimblenessLabel.text = "Agility：" + myProperty.C_property.GetBasePropertyValue(BasePropertyEnum.Nimbleness);
		ConsituionLabel.text = "physique：" + myProperty.C_property.GetBasePropertyValue(BasePropertyEnum.Consituion);
		WillpowerLabel.text = "Spirit：" + myProperty.C_property.GetBasePropertyValue(BasePropertyEnum.Willpower);

		// The enum member's name is passed as a string because PropertyIsFloat matches on names,
		// which lets the equipment panel reuse it with its own property name strings.
		BJLabel.text = "Crit：" + TransitionStr(SecondPropertyEnum.BJ.ToString(),myProperty.C_property.GetSecondPropertyValue(SecondPropertyEnum.BJ));
		HBLabel.text = "Avoid：" + TransitionStr(SecondPropertyEnum.HB.ToString(),myProperty.C_property.GetSecondPropertyValue(SecondPropertyEnum.HB));
		MZLabel.text = "Hit：" + TransitionStr(SecondPropertyEnum.MZ.ToString(),myProperty.C_property.GetSecondPropertyValue(SecondPropertyEnum.MZ));
		GJLLabel.text = "Attack：" + TransitionStr(SecondPropertyEnum.GJL.ToString(),myProperty.C_property.GetSecondPropertyValue(SecondPropertyEnum.GJL));
		FYLLabel.text = "Defense：" + TransitionStr(SecondPropertyEnum.FYL.ToString(),myProperty.C_property.GetSecondPropertyValue(SecondPropertyEnum.FYL));
		PTGJSDLabel.text = "Normal Attack Speed：" + TransitionStr(SecondPropertyEnum.PTGJSD.ToString(),myProperty.C_property.GetSecondPropertyValue(SecondPropertyEnum.PTGJSD));
		YDSDLabel.text = "Movement speed：" + TransitionStr(SecondPropertyEnum.YDSD.ToString(),myProperty.C_property.GetSecondPropertyValue(SecondPropertyEnum.YDSD));
		HPHFSDLabel.text = "HP recovery speed：" + TransitionStr(SecondPropertyEnum.HPHFSD.ToString(),myProperty.C_property.GetSecondPropertyValue(SecondPropertyEnum.HPHFSD));
		MPHFSDLabel.text = "MP recovery speed：" + TransitionStr(SecondPropertyEnum.MPHFSD.ToString(),myProperty.C_property.GetSecondPropertyValue(SecondPropertyEnum.MPHFSD));
	}

	/// <summary>
	/// 将第二属性的数值转换成相应的Str返回
	/// </summary>
	/// <returns>The Str.</returns>
	private string TransitionStr(string P_name,float value){
		string tempStr = string.Empty;
		bool isFloat = PropertyIsFloat(P_name);
		// Ratio stats are scaled to percent before formatting; for example, BJ at 0.125 becomes
		// 12.5 and prints as "12.50%".
		value *= isFloat?100:1;
		// "f0" rounds instead of truncating, so a whole-number stat of 87.6 prints as "88".
		tempStr += value.ToString(isFloat?"f2":"f0");
		if(isFloat){
			tempStr += "%";
		}
		return tempStr;
	}

	/// <summary>
	/// 检查Str是否为Float类型
	/// </summary>
	/// <returns><c>true</c>, if property is float was Ised, <c>false</c> otherwise.</returns>
	/// <param name="P_name">P_name.</param>
	public bool PropertyIsFloat(string P_name){
		// The match is an exact comparison with enum member names. GJL, FYL, HPHFSD, MPHFSD and
		// any unknown name fall through and are treated as whole numbers.
		if(P_name == SecondPropertyEnum.BJ.ToString()||
		   P_name == SecondPropertyEnum.HB.ToString()||
		   P_name == SecondPropertyEnum.MZ.ToString()||
		   P_name == SecondPropertyEnum.PTGJSD.ToString()||
		   P_name == SecondPropertyEnum.YDSD.ToString()){
			return true;
		}
		return false;
	}
}

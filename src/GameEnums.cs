/// <summary>
/// 角色类型
/// </summary>
public enum AtCharacterTypeEnum {
	MJK_Man,
	MJK_Woman,
	SJS_Man,
	SJS_Woman
}

/// <summary>
/// 基础属性: 力量, 智慧, 敏捷, 体质, 意志
/// </summary>
public enum BasePropertyEnum {
	Might,
	Wit,
	Nimbleness,
	Consituion,
	Willpower
}

/// <summary>
/// 第二属性: 暴击, 闪避, 命中, 攻击力, 防御力, 普通攻击速度, 移动速度, 体力恢复速度, 法力恢复速度
/// </summary>
public enum SecondPropertyEnum {
	BJ,
	HB,
	MZ,
	GJL,
	FYL,
	PTGJSD,
	YDSD,
	HPHFSD,
	MPHFSD
}

/// <summary>
/// 装备类型
/// </summary>
public enum EquipTypeEnum {
	Weapon,
	Jacket,
	Pants,
	Shoes,
	Wristband,
	Necklace
}

/// <summary>
/// 装备品质
/// </summary>
public enum EquipQualityEnum {
	White,
	Blue,
	PurPle,
	Orange,
	Red
}

/// <summary>
/// 背包道具: 生命药水, 法力药水
/// </summary>
public enum PropEnum {
	HPPotion,
	MPPotion
}

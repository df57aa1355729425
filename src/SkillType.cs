using System;//necessary to use [System.Serializable] tag

[System.Serializable]
public enum SkillType{
	Melee, //0
	Movement, //1
	AOE, //2
	Projectile, //3
	Channelling //4
}

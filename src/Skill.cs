/// <summary>
/// Plain data record describing a skill. Its type, attribute and status effect are fixed in the
/// constructor. Duration, base damage, range and mana cost are public fields set afterwards, and
/// only base damage has a setter.
/// </summary>
[System.Serializable]
public class Skill
{
    public SkillType skillType;

    public AttributeType attribute;

    public StatusEffect statusEffect;

    public float duration;

    public int baseDamage;

    public float range;

    public int manaCost;

    public Skill(SkillType type, AttributeType aType, StatusEffect sType)
    {
        this.skillType = type;
        this.attribute = aType;
        this.statusEffect = sType;
    }

    public virtual void SetBaseDamage(int bd)
    {
        this.baseDamage = bd;
    }
}

/// <summary>
/// Stores a character's combat and progression numbers and applies leveling. The single-string
/// constructor builds the mage preset and the type-and-level constructor the boss1 preset. The copy
/// constructor makes a copy at full health and mana with zero experience. AddEXP feeds LvUp, which
/// recomputes health and mana from the level and broadcasts Lit to the Player-tagged object, plus
/// Evolve once past level 4.
/// </summary>
[System.Serializable]
public class Stats
{
    public int HP;

    public int maxHP;

    public int HPTotal;

    public int MP;

    public int maxMP;

    public int attack;

    public int spAttack;

    public int defense;

    public int spDefense;

    public int speed;

    public int level;

    public int EXP;

    public int CappedEXP;

    public int mana;

    public int maxMana;

    public UnityEngine.GameObject[] skillsPrefabs;

    public Stats(string type)
    {
        // Any type other than mage leaves every field at zero.
        if (type == "mage")
        {
            this.CreateMage();
        }
    }

    public Stats(string type, int level)
    {
        float accelerationModifier = 0.5f;
        if (type == "boss1")
        {
            this.HP = this.maxHP = 5000;
            // Casting 0.5 to int gives 0, so boss1 speed is 0; the level argument is not read.
            this.speed = (int) accelerationModifier;
            this.attack = 100;
            this.EXP = 0;
        }
    }

    public Stats(Stats other)
    {
        // HP and mana are taken from the other's caps, so the copy starts at full health and mana.
        this.HP = other.maxHP;
        this.maxHP = other.maxHP;
        this.mana = other.maxMana;
        this.maxMana = other.maxMana;
        this.speed = other.speed;
        this.level = other.level;
        this.attack = other.attack;
        this.spAttack = other.spAttack;
        this.defense = other.defense;
        this.spDefense = other.spDefense;
        this.CappedEXP = other.CappedEXP;
        this.EXP = 0;
    }

    public virtual void CreateMage()
    {
        this.HP = this.maxHP = 400;
        this.level = 1;
        this.attack = 20;
        this.spAttack = 80;
        this.defense = 20;
        this.spDefense = 50;
        this.mana = this.maxMana = 100;
        this.CappedEXP = 100;
        this.EXP = 0;
        this.mana = 100;
    }

    public virtual int addHP(int level)
    {
        if (level == 1)
        {
            return 400;
        }
        else if (level > 1)
        {
            // Builds on the current maxHP, so health grows from its previous cap; e.g. level 2
            // from 400 gives 400 + 20 + int(2^1.2 ≈ 2.30) = 422.
            this.HPTotal = this.maxHP + 20 + UnityScript.Lang.UnityBuiltins.parseInt(UnityEngine.Mathf.Pow(level, 1.2f));
            return this.HPTotal;
        }
        else
        {
            return 0;
        }
    }

    public virtual int amtMana(int level)
    {
        if (level == 1)
        {
            return 100;
        }
        else if (level > 1)
        {
            // e.g. level 2 from maxMana 100: 6^1.3 ≈ 10.27, truncated to 10, gives 110.
            int newMana = this.maxMana + UnityScript.Lang.UnityBuiltins.parseInt(UnityEngine.Mathf.Pow(level + 4, 1.3f));
            return newMana;
        }
        else
        {
            return 0;
        }
    }

    public virtual void LvUp()
    {
        this.level++;
        // Level is raised first so both formulas use the new level, and HP and mana are refilled
        // to their new caps.
        this.HP = this.addHP(this.level);
        this.maxHP = this.HP;
        this.mana = this.amtMana(this.level);
        this.maxMana = this.mana;
        this.attack += 5;
        this.spAttack += 8;
        this.EXP = 0;
        // The experience cap grows by 20% per level, truncated each time: 100, 120, 144, 172.
        this.CappedEXP = (int) (this.CappedEXP * 1.2f);
        UnityEngine.GameObject.FindGameObjectWithTag("Player").BroadcastMessage("Lit");
        if (this.level > 4)
        {
            UnityEngine.GameObject.FindGameObjectWithTag("Player").BroadcastMessage("Evolve");
        }
    }

    public virtual void AddEXP(int dExp)
    {
        this.EXP += dExp;
        // Leveling needs EXP strictly above the cap, and LvUp resets EXP to 0. A gain worth
        // several levels therefore still gives only one, and the surplus is dropped.
        if (this.EXP > this.CappedEXP)
        {
            this.LvUp();
        }
    }
}

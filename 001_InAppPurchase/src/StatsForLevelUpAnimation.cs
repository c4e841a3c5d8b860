/// <summary>
/// Level, class and base damage values handed to a level-up animation.
/// </summary>
public class StatsForLevelUpAnimation
{
    public int characterLevel;
    public CharacterClass characterClass;
    public int baseDamage;
}

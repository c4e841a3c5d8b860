/// <summary>
/// A fighter's stats for a round.
/// </summary>
public class CharacterInformation
{
    public CharacterInformation(int health, int attack, int defense, int counter, int superMove)
    {
        Health = health;
        Attack = attack;
        Defense = defense;
        Counter = counter;
        SuperMove = superMove;
    }

    public int Health { get; private set; }
    public int Attack { get; private set; }
    public int Defense { get; private set; }
    public int Counter { get; private set; }
    public int SuperMove { get; private set; }

    /// <summary>The damage that so many points of a blow deal: the points.</summary>
    public int Damage(int points)
    {
        return points;
    }
}

/*
 * Holds one challenge's data, including its id, status, category, opponent, rounds, missions and
 * scores, and sorts challenges by a private order value.
 */
using System.Collections.Generic;

[System.Serializable]
public partial class Challenge : System.IComparable<Challenge>
{
    public Cinematic cinematic;
    public string challengeId;
    public ChallengeStatus Status;
    public ChallengeCategory category;
    public ActiveMission[] missionsCompleted;
    /// <summary>
    /// This is the only key CompareTo uses, and the constructor leaves it at its default of 0.
    /// </summary>
    private int compareOrder;

    private OpponentInfo _opponentInfo;

    private List<Round> _rounds;

    /// <summary>
    /// The arguments after status are optional and default to null, so opponentInfo, rounds and
    /// category may be null after construction.
    /// </summary>
    public Challenge(string challangeId, ChallengeStatus status, OpponentInfo opponentInfo = null, List<Round> rounds = null, ChallengeCategory category = null)
    {
        this.challengeId = challangeId;
        this.Status = status;
        this.opponentInfo = opponentInfo;
        this.rounds = rounds;
        this.category = category;
    }

    public OpponentInfo opponentInfo { get { return _opponentInfo; } private set { _opponentInfo = value; } }

    public List<Round> rounds { get { return _rounds; } private set { _rounds = value; } }

    /// <summary>
    /// Read-only alias that returns the same backing field as opponentInfo.
    /// </summary>
    public OpponentInfo opponent { get { return _opponentInfo; } }

    public List<ActiveMission> activeMissions = new List<ActiveMission>();

    /// <summary>The rounds won: the player's first, the opponent's second.</summary>
    public int[] scores;

    public bool surrendered;

    /// <summary>
    /// Sorts in ascending compareOrder; a null other throws NullReferenceException.
    /// </summary>
    public int CompareTo(Challenge other)
    {
        return compareOrder.CompareTo(other.compareOrder);
    }
}

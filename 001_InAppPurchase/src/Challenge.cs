using System.Collections.Generic;

[System.Serializable]
public partial class Challenge : System.IComparable<Challenge>
{
    public Cinematic cinematic;
    public string challengeId;
    public ChallengeStatus Status;
    public ChallengeCategory category;
    public ActiveMission[] missionsCompleted;
    private int compareOrder;

    private OpponentInfo _opponentInfo;

    private List<Round> _rounds;

    public Challenge(string challangeId, ChallengeStatus status, OpponentInfo opponentInfo = null, List<Round> rounds = null, ChallengeCategory category = null)
    {
        
    }

    public OpponentInfo opponentInfo { private set { } }

    public List<Round> rounds { private set { } }
}

/// <summary>
/// The challenge that the player is playing.
/// </summary>
public class ChallengeManager : MonoBehaviourSingleton<ChallengeManager>
{
    public Challenge currentChallenge { get; set; }
}

using UnityEngine;

/// <summary>
/// Gives a fighter the body that its reward chest image shows (the evolved Hyun's).
/// </summary>
public class BodyCharacterOverride : MonoBehaviour
{
    public string rewardChestImage;

    public string bodyMesh { get; private set; }

    public void OverrideBodyMesh()
    {
        bodyMesh = rewardChestImage;
    }
}

using UnityEngine;

/// <summary>
/// A row of the missions list: the mission's title, its skip button and the skip button's price texture.
/// </summary>
public class MissionsProgressItem : MonoBehaviour
{
    public enum CompletedStyle
    {
        CinematicStyle,
        PopupStyle
    }

    public static string prefabName
    {
        get { return "Mission"; }
    }

    [SerializeField] private UILabel titleLabel;
    [SerializeField] private GameObject skipButtonTexture;

    public GameObject skipButton;

    ActiveMission _activeMission;

    public ActiveMission activeMission
    {
        get { return _activeMission; }
        set
        {
            _activeMission = value;
            value.item = this;
            titleLabel.text = value.mission.title;
        }
    }

    public Mission mission
    {
        get { return _activeMission == null ? null : _activeMission.mission; }
    }

    public void SetSkipButtonTextureActive(bool active)
    {
        skipButtonTexture.SetActive(active);
    }
}

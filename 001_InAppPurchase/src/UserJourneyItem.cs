/*
 * A JourneyItem that shows a user picture on its icon. After base centering, it flips the icon
 * 180° about X or Y wherever the camera's Euler angle exceeds the item's by more than 30°. Show
 * turns the icon on.
 */
using UnityEngine;

public class UserJourneyItem : JourneyItem
{
	[SerializeField]
	private UITexture icon;

	public override void CenterBasedBsedOnCamera(Transform transformB)
	{
		base.CenterBasedBsedOnCamera(transformB);
		if (cameraB)
		{
			float angleX = 0f;
			float angleY = 0f;
			Vector3 eulerAngles = base.transform.rotation.eulerAngles;
			Vector3 cameraEulerAngles = cameraB.transform.rotation.eulerAngles;
			float pitchDifference = cameraEulerAngles.x - eulerAngles.x;
			float yawDifference = cameraEulerAngles.y - eulerAngles.y;
			// For example, a camera pitch of 40° against an item pitch of 5° gives 35, so the icon
			// flips about X.
			if (pitchDifference > 30f)
			{
				angleX = 180f;
			}
			if (yawDifference > 30f)
			{
				angleY = 180f;
			}
			icon.transform.localRotation = Quaternion.identity;
			icon.transform.Rotate(new Vector3(angleX, angleY, 0f), Space.Self);
		}
		else
		{
			D.Error("We have NONONONONONONONONONONONONONONONONONON camera b!");
		}
	}

	public override void Show()
	{
		icon.enabled = true;
	}
}

using UnityEngine;

public class UserJourneyItem : JourneyItem
{
	[SerializeField]
	private UITexture icon;

	public UserJourneyItem()
	{
	}

	public override void CenterBasedBsedOnCamera(Transform transformB)
	{
		base.CenterBasedBsedOnCamera(transformB);
		if ((bool)cameraB)
		{
			float angle = 0f;
			float angle2 = 0f;
			Vector3 eulerAngles = base.transform.rotation.eulerAngles;
			Vector3 eulerAngles2 = cameraB.transform.rotation.eulerAngles;
			float num = eulerAngles2.x - eulerAngles.x;
			Vector3 eulerAngles3 = base.transform.rotation.eulerAngles;
			Vector3 eulerAngles4 = cameraB.transform.rotation.eulerAngles;
			float num2 = eulerAngles4.y - eulerAngles3.y;
			if (num > 30f)
			{
				angle = 180f;
			}
			if (num2 > 30f)
			{
				angle2 = 180f;
			}
			icon.transform.localRotation = Quaternion.identity;
			icon.transform.Rotate(new Vector3(angle, angle2, 0f), Space.Self);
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

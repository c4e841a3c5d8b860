using UnityEngine;


public class CustomBoneTransformations : MonoBehaviour 
{
	[SerializeField]
	private float localScale;

	// These are placed here for caching purpose
	[HideInInspector]
	public Transform _transform;


	void Awake () 
	{
		_transform = transform;
	}
	
	/// <summary>
	/// A localScale of 0 leaves the scale alone. Any other value is reapplied on each enable,
	/// replacing the scale set by SetTransformations.
	/// </summary>
	void OnEnable()
	{
		if (localScale != 0)
		{
			Vector3 defToApplay = new Vector3(localScale,localScale,localScale);
			transform.localScale = defToApplay;
		}
	}
	
	/// <summary>
	/// Sets the transformations to GameObject.
	/// </summary>
	/// <param name="localPostion">Local postion.</param>
	/// <param name="localRotate">Local rotate.</param>
	/// <param name="scale">Scale.</param>
	public void SetTransformations(Vector3 localPostion, Vector3 localRotate, float scale)
    {            
        transform.localPosition = localPostion;
        transform.localRotation = Quaternion.Euler(localRotate);        
        // Scale is always uniform across all three axes.
        transform.localScale = new Vector3(scale, scale, scale);
    }


	void LateUpdate()
	{
	}
	
}

/*
 * Bends grass through a shader. At Start, each child renderer gets its own GrassObject, which sets
 * its material's bend range to the renderer's height and its pivot to the object's position. Every
 * frame, each object advances its own clock and sets the bend amount from the shared animation
 * curve, scaled by bendMultiplier.
 */
using UnityEngine;

public class Grass : MonoBehaviour 
{
	const string TAG = "Grass";

	public Transform _camera;
	/// <summary>
	/// This container is shared by every GrassObject built in Start, so changing its curve or its
	/// bendMultiplier affects all the grass at once.
	/// </summary>
	public CurveContainer curveContainer;

	GrassObject[] _objects;


	// Use this for initialization
	void Start () 
	{
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		// Builds one GrassObject per Renderer found on this object or its children. Each gets a
		// random start offset in [0, 1], so the blades do not bend in step.
		_objects = new GrassObject[renderers.Length];
		for(int i = 0; i < renderers.Length; ++i)
		{
			_objects[i] = new GrassObject(curveContainer, renderers[i].transform, Random.Range(0f, 1f));
		}
	}
	
	// Update is called once per frame
	void Update () 
	{		
		for(int i = 0; i < _objects.Length; ++i)
		{
			_objects[i].SetShaderValue(Time.deltaTime);
		}
	}

	/// <summary>
	/// Disabling the component stops Update, so each material keeps its last bend value.
	/// </summary>
	void DeactivateScript(){
		enabled = false;
	}
}


[System.Serializable]
public class CurveContainer 
{
	public AnimationCurve animationCurve;
	public float bendMultiplier;

	float _startTime;
	float _endTime;
	float _animTime;
}


public class GrassObject 
{
	public const string SHADER_PIVOT_VAR_NAME = "_PivotPoint";
	public const string SHADER_RANGE_VAR_NAME = "_BendRange";
	public const string SHADER_BEND_VAR_NAME = "_BendMultiplier";

	CurveContainer _curveContainer; 
	Material _material;
	Renderer _renderer;

	float _time;



	public GrassObject(CurveContainer curveContainer, Transform transform, float animationOffset)
	{
		_curveContainer = curveContainer;

		_renderer = transform.GetComponent<Renderer> ();

		//Prevent multiple instances from using the same material
		_material = _renderer.material;

		// The height of the world-space bounds becomes the shader's bend range.
		Vector3 bounds = _renderer.bounds.size;
		//keep the position of the pivot point
		Vector3 pivotPoint = transform.position;

		//set the animation time
		_time += animationOffset;

		//calculate and set Range value
		_material.SetFloat(SHADER_RANGE_VAR_NAME, bounds.y);
		//set pivot point
		_material.SetVector(SHADER_PIVOT_VAR_NAME, new Vector4(pivotPoint.x,
		                                                       pivotPoint.y,
		                                                       pivotPoint.z,
		                                                       1));
	}
	
	public void SetShaderValue(float deltaTime)
	{
		// The curve must have at least one key. The clock restarts once it passes the absolute
		// first key time plus the last key time. For keys at 0 and 2, a time of 2.01 resets to 0
		// and then gains deltaTime.
		if (_time > Mathf.Abs (_curveContainer.animationCurve.keys [0].time) + 
		    _curveContainer.animationCurve.keys [_curveContainer.animationCurve.length - 1].time)
		{
			_time = 0;
		}
		_time += deltaTime;

		//set bend multiplier value
		_material.SetFloat(SHADER_BEND_VAR_NAME, 
		                   _curveContainer.animationCurve.Evaluate(_time) * _curveContainer.bendMultiplier);
	}
}

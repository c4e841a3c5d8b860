/*
 * Swaps a character's skinned mesh between its own materials and one grayscale material, keeping
 * the replaced materials so they can be put back. Awake caches the GameObject, Transform and child
 * SkinnedMeshRenderer that SetRenderMode and SetActive use, so those calls depend on Awake having
 * run first.
 */
using UnityEngine;

public class CharacterGear : MonoBehaviour 
{
	public const string GRAYSCALE_SHADER_NAME = "Champions/RimLight FB Grayscale";
	/// <summary>
	/// Holds the renderer's materials while grayscale is shown; null means the original materials
	/// are in place.
	/// </summary>
	private Material[] _originalMaterial = null;
	private Material _grayScaleMaterial = null;
	
	public SkinnedMeshRenderer skinnedMeshRenderer { get; private set; }

	public GameObject cacheGameObject { get; private set; }
	public Transform cachetTransform { get; private set; }	

	void Awake()
	{
		cacheGameObject = gameObject;
		cachetTransform = transform;	
		skinnedMeshRenderer = GetComponentInChildren<SkinnedMeshRenderer>();
	}
	
	/// <summary>
	/// Sets the render mode.
	/// </summary>
	/// <param name="mode">Mode.</param>
	public void SetRenderMode(SkinRenderMode mode)
	{
		if (SkinRenderMode.Origin == mode)
		{
			if (null != _originalMaterial)
			{
				skinnedMeshRenderer.materials = _originalMaterial;
				_originalMaterial = null;
			}
			if (null != _grayScaleMaterial)
			{
				GameObject.DestroyObject(_grayScaleMaterial);
				_grayScaleMaterial = null;
			}
		}
		else if (SkinRenderMode.GrayScale == mode)
		{
			// A second GrayScale request finds the material already made and does nothing, so the
			// saved originals are not overwritten by the grayscale array.
			if (null == _grayScaleMaterial)
			{
				_grayScaleMaterial = new Material(Shader.Find(GRAYSCALE_SHADER_NAME));
				if (null != skinnedMeshRenderer.materials && skinnedMeshRenderer.materials.Length > 0)
				{
					// Only the first material's main and rim light textures are carried over,
					// because one grayscale material then covers the whole mesh.
					Material originMaterial = skinnedMeshRenderer.materials[0];
					_grayScaleMaterial.mainTexture = originMaterial.mainTexture;
					_grayScaleMaterial.SetTexture("_RimLightTex", originMaterial.GetTexture("_RimLightTex"));
					
					_originalMaterial = skinnedMeshRenderer.materials;
					skinnedMeshRenderer.materials = new Material[] { _grayScaleMaterial };
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the active.
	/// </summary>
	/// <param name="active">If set to <c>true</c> active.</param>
	public void SetActive(bool active)
	{
		if (cacheGameObject != null)
			cacheGameObject.SetActive(active);
	}
}

/*
 * An empty component marked to run in edit mode as well as play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CharacterEditorSetup : MonoBehaviour
{
}

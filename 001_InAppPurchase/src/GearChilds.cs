/*
 * Component type marked with ExecuteInEditMode, so Unity also runs it in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GearChilds : MonoBehaviour
{
    
}

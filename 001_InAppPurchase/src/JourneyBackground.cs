/*
 * Stores this object's UIWidget in Awake for other code to read.
 */
using UnityEngine;
using System;

public class JourneyBackground : MonoBehaviour
{
    [NonSerialized]
    public UIWidget widget;

    private void Awake()
    {
        widget = GetComponent<UIWidget>();
    }

}

/*
 * Client-side gear entry that links a localId to its server data, display name, thumbnail and
 * material.
 */
using UnityEngine;

public class GearData
{
    public int localId;

    public ServerGearData serverGearData;

    public string displayName;

    public string thumbnailName;

    public Material materialName;
}

/*
 * Server-side gear values: localId, gear type, price, bonus and tier.
 */
using UnityEngine;

public class ServerGearData
{
    public int localId;
    public GearType gearType;
    public int price;
    public int bonus;
    public int tier;
}

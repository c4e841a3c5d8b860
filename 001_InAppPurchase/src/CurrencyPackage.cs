/*
 * Serializable record pairing a referancelId with an integer currency amount.
 */
using System;

[System.Serializable]
public class CurrencyPackage
{
    public int referancelId;

    public int currency;
}

/*
 * Gives a game object a new name through one static helper call.
 */
using UnityEngine;

public static class UIHelper
{
    public static void SetName(GameObject go, string name)
    {
        go.name = name;
    }
}

/*
 * Serializable value pairing an integer Count with a Continue flag.
 */
using UnityEngine;

[System.Serializable]
public struct RoadData
{
    public int Count;
    public bool Continue;
}

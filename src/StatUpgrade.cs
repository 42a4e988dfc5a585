using UnityEngine;

/// <summary>
/// Pairs a StatAbility with the StatBar that displays it.
/// </summary>
[System.Serializable]
public class StatUpgrade
{
    public StatAbility ability;
    public StatBar bar;
}

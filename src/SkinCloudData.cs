/*
 * Serializable name, stats and price data for one skin.
 */
using System;
using UnityEngine;

[Serializable]
public class SkinCloudData {
    public string name;
    public int bonusStats;
    public int maxStats;
    public int price;

    public SkinCloudData(){}
}

/*
 * Serializable price table for an upgradable item with up to ten levels, which Prices turns into
 * an array of the leading positive prices.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UpgradableCloudData {
    public string name;
    /// <summary>
    /// Per-level prices in order; a value of zero or less ends the chain at that level.
    /// </summary>
    public int level1;
    public int level2;
    public int level3;
    public int level4;
    public int level5;
    public int level6;
    public int level7;
    public int level8;
    public int level9;
    public int level10;

    public UpgradableCloudData() {
    }

    /// <summary>
    /// Adds the levels in order and stops at the first one that is zero or negative, so later
    /// levels are dropped even when positive. Example: 100, 250, 0, 400 gives [100, 250]; a level1
    /// of 0 gives an empty array; ten positive levels give ten entries.
    /// </summary>
    public int[] Prices() {
        List<int> result = new List<int>();

        //negativs means it cant be
        if (level1 > 0) {
            result.Add(level1);
        } else {
            return result.ToArray();
        }

        if (level2 > 0) {
            result.Add(level2);
        } else {
            return result.ToArray();
        }

        if (level3 > 0) {
            result.Add(level3);
        } else {
            return result.ToArray();
        }

        if (level4 > 0) {
            result.Add(level4);
        } else {
            return result.ToArray();
        }

        if (level5 > 0) {
            result.Add(level5);
        } else {
            return result.ToArray();
        }

        if (level6 > 0) {
            result.Add(level6);
        } else {
            return result.ToArray();
        }

        if (level7 > 0) {
            result.Add(level7);
        } else {
            return result.ToArray();
        }

        if (level8 > 0) {
            result.Add(level8);
        } else {
            return result.ToArray();
        }

        if (level9 > 0) {
            result.Add(level9);
        } else {
            return result.ToArray();
        }

        if (level10 > 0) {
            result.Add(level10);
        } else {
            return result.ToArray();
        }

        return result.ToArray();
    }
}

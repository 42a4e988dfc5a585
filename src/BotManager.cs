/*
 * Holds the waypoint list for bots; Instance finds the scene's BotManager on first use and keeps
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

public class BotManager : MonoBehaviour {
    private static BotManager instance;

    public static BotManager Instance {
        get {
            if (instance == null) {
                instance = FindObjectOfType<BotManager>();
            }
            return instance;
        }
    }

    /// <summary>
    /// The points the bots walk between.
    /// </summary>
    public List<Transform> wayPoints;
}

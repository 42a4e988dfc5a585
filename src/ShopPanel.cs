/*
 * Base for shop panels, with empty virtual hooks for setup, opening and closing.
 */
using System;
using UnityEngine;

public class ShopPanel : MonoBehaviour {
    [NonSerialized]
    protected bool initialized = false;

    public virtual void Initialize() {
    }

    public virtual void OnOpen() {
    }

    public virtual void OnClose() {
    }
}

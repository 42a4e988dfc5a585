/*
 * Locks or unlocks one of the player's abilities, with a purchase flag stored in PlayerPrefs per
 * selected skin. Initialize must run first: it binds the ability by type name, loads the flag for
 * the current skin, then updates the lock icon and the ability's deactivators. Update reloads when
 * the shop's skin changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class PaidTab : MonoBehaviour
{
    [ColorBackground(ColorBackground.ColorType.DebugOnly)]
    public string connectedAbilityTypeName;
    public Ability connectedAbility;

    public int price;
    public bool bought;
    public bool defaultBought;

    public GameObject lockIcon;

    /// <summary>
    /// Skin whose flag is loaded; compared each frame with the shop's selection.
    /// </summary>
    private int selectedSkin;

    private void OnValidate()
    {
        if (connectedAbility != null)
            connectedAbilityTypeName = connectedAbility.GetType().Name;
    }

    public void Initialize()
    {
        FindAbility();
        LoadPlayerPrefs();
        UpdateTab();
    }

    void Update()
    {
        if(selectedSkin != SkinsShop.Instance.selectedSkin)
        {
            LoadPlayerPrefs();
            UpdateTab();
        }
    }

    public void Buy()
    {
        bought = true;

        SavePlayerPrefs();

        UpdateTab();
    }

    void FindAbility()
    {
        List<Ability> abilities = Player.Instance.abilities;
        foreach (Ability a in abilities)
        {
            // The loop does not stop, so if several abilities share this type name, the last one
            // wins.
            if (a.GetType().Name.Equals(connectedAbilityTypeName))
            {
                connectedAbility = a;
            }
        }
    }

    void LoadPlayerPrefs()
    {
        SkinsShop skinsShop = SkinsShop.Instance;
        selectedSkin = skinsShop.selectedSkin;

        // defaultBought overrides any stored value, so these tabs never lock.
        if (defaultBought)
            bought = true;
        else
            bought = PlayerPrefs.GetInt("paidTabBough_" + connectedAbilityTypeName + "_skin" + selectedSkin) != 0;
    }
    void SavePlayerPrefs()
    {
        PlayerPrefs.SetInt("paidTabBough_" + connectedAbilityTypeName + "_skin" + selectedSkin, bought ? 1 : 0);
    }

    void UpdateTab()
    {
        lockIcon.SetActive(!bought);

        if(connectedAbility != null)
        {
            if (!bought)
            {
                connectedAbility.AddDeactivator(this);
            }
            else
            {
                connectedAbility.RemoveDeactivator(this);
            }
        }
    }
}

using UnityEngine;

/// <summary>
/// A shop item's copy of the player's animal, which the item's camera renders into a texture.
/// </summary>
public class Mannequin : MonoBehaviour {
    public RenderTexture texture;
    public Animator animator;

    public static void CreateMannequin(ShopItem item) {
        GameObject copy = Instantiate(Player.Instance.gameObject, item.mannequinTarget);
        copy.transform.Set(item.mannequinTarget, false);

        Mannequin mannequin = copy.AddComponent<Mannequin>();
        mannequin.animator = copy.GetComponentInChildren<Animator>();
        mannequin.texture = new RenderTexture(256, 256, 16);
        item.camera.targetTexture = mannequin.texture;
        item.mannequin = mannequin;
    }

    /// <summary>
    /// The copy's own ability, not the player's.
    /// </summary>
    public T GetAbility<T>() where T : Ability {
        return GetComponent<Animal>().GetAbility<T>();
    }
}

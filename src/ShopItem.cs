/*
 * Base shop entry that, on its first Initialize, makes sure a mannequin exists and shows the
 * mannequin's texture in its image. Start then sets a named animator bool to true, fires a named
 * trigger, or does both, as its flags choose.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour {
    public RawImage skinImage;
    public new Camera camera;
    public Transform mannequinTarget;

    public bool setAnimationBool;
    public string animationBoolToSet;
    public bool setAnimationTrigger;
    public string animationTriggerToSet;
     
    [ColorBackground(ColorBackground.ColorType.DebugOnly)]
    public Mannequin mannequin;

    /// <summary>
    /// Makes Initialize run only once, however often Start or subclasses call it.
    /// </summary>
    protected bool initialized = false;

    public virtual void Initialize() {
        if (!initialized) {
            initialized = true;

            //initialize the mannequins
            if (mannequin == null) {
                Mannequin.CreateMannequin(this);
            }

             skinImage.texture = mannequin.texture;
        }
    }

    public void Start() {
        Initialize();

        // When both flags are set, the bool is applied before the trigger.
        if (setAnimationBool) {
            mannequin.animator.SetBool(animationBoolToSet, true);
        }

        if (setAnimationTrigger) {
            mannequin.animator.SetTrigger(animationTriggerToSet);
        }
    }
}

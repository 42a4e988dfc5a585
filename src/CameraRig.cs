using UnityEngine;

public class CameraRig : MonoBehaviour {
    public bool hardRig;
    private Transform rigReplacer;
    private Vector3 originRotation;

    void Awake() {
        // A placeholder takes the rig's place under the parent, then the rig detaches so it can
        // follow without inheriting parent rotation.
        rigReplacer = new GameObject("rigReplacer").transform;
        rigReplacer.Set(transform, false);
        rigReplacer.SetParent(transform.parent);

        originRotation = transform.eulerAngles;
        transform.SetParent(null);
    }

    void Update () {
        transform.position = rigReplacer.position;
        if (hardRig) {
            transform.rotation = rigReplacer.rotation;
            return;
        }
        float rotationX = Mathf.Lerp(rigReplacer.eulerAngles.x, originRotation.x, 0.5f);
        // Angles wrap at 360, so a small pitch is lifted by 360 before lerping toward an origin
        // above 180; e.g. 10 and 350 blend to 360 (that is 0), not 180.
        if (rigReplacer.eulerAngles.x < 180 && originRotation.x > 180) {
            rotationX = Mathf.Lerp(rigReplacer.eulerAngles.x + 360, originRotation.x, 0.5f);
        }
        Quaternion rotation = Quaternion.Euler(rigReplacer.eulerAngles.Y(rotationX, 0));
        transform.rotation = rotation;
    }
}

/*
 * The single scene animal driven by input. Awake registers it as the shared instance and disables
 * any duplicate. Start fetches its move ability and, in build scene 0, adds the player as a
 * deactivator of each ability. Each Update feeds the horizontal and vertical input axes into the
 * move direction.
 */
using UnityEngine;

public class Player : Animal {

    private static Player instance;
    private MoveAbility moveAbility;
    [SerializeField]
    private Vector3 joystick;

    /// <summary>
    /// Falls back to searching the scene when Awake has not yet registered an instance.
    /// </summary>
    public static Player Instance {
        get {
            if (instance == null) {
                instance = FindObjectOfType<Player>();
            }
            return instance;
        }
    }

    void Awake() {
        if (instance != null && instance != this) {
            Debug.Log("There is more than one player in scene! This 'Player' will be disabled.");
            // Returns before base.Awake, so a duplicate never runs the animal setup.
            enabled = false;
            return;
        }
        else {
            instance = this;
        }
        base.Awake();
    }

    void Start() {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0) {
            foreach (Ability ability in abilities) {
                ability.AddDeactivator(this);
            }
        }
        moveAbility = GetAbility<MoveAbility>();
    }

    protected override void Update() {
        base.Update();
        joystick = new Vector3(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal"), UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical"));
        // The vertical axis drives z, while the move direction's y is kept as it was.
        moveAbility.moveDirection = new Vector3(joystick.x, moveAbility.moveDirection.y, joystick.y);
    }
}

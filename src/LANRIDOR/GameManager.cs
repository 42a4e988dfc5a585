using UnityEngine;

namespace LANRIDOR
{
public class GameManager : MonoBehaviour {

	public enum GameState {
		Play,
		Tutorial
	}

	private static GameManager instance;

	public static GameManager Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<GameManager>();
			}
			return instance;
		}
	}

	public GameState state;
	public Tutorial tutorial;
	// Marks placed on the map at runtime, such as the bosses' start points, are kept under it.
	public Transform mapMarksContainer;

	public int scores;
	public int crystals;
	public int xp;

	void Start () {
		crystals = PlayerPrefs.GetInt ("crystals");
		xp = PlayerPrefs.GetInt ("xp");
	}

	public void SetGameState (GameState newState) {
		state = newState;
	}

	public void ExitTutorial () {
		tutorial.gameObject.SetActive (false);
		Time.timeScale = 1;
		SetGameState (GameState.Play);
	}
}
}

/// <summary>
/// Serializable pair of a string name and an integer value.
/// </summary>
[System.Serializable]
public class BaseCloudData {
    public string name;
    public int value;
}

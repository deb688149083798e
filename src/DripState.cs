/// <summary>
/// Serializable pair of a state name and a frame counter.
/// </summary>
[System.Serializable]
public class DripState {
    public string currState;
    public int frameCounter;
}

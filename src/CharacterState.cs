/// <summary>
/// Five serializable states, Idle through Jumping, with default underlying values 0 to 4.
/// </summary>
[System.Serializable]
public enum CharacterState {
    Idle,
    Walking,
    Trotting,
    Running,
    Jumping
}

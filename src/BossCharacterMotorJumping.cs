using UnityEngine;

[System.Serializable]
public class BossCharacterMotorJumping {
    public bool enabled = true;
    public float baseHeight = 1.0f;
    public float extraHeight = 2.1f;
    public float perpAmount = 0.0f;
    public float steepPerpAmount = 0.5f;
    // Are we jumping? (Initiated with jump button and not grounded yet)
    [System.NonSerialized]
    public bool jumping = false;
    [System.NonSerialized]
    public bool holdingJumpButton = false;
    // the time we jumped at (Used to determine for how long to apply extra jump power after jumping.)
    [System.NonSerialized]
    public float lastStartTime = 0.0f;
    /// <summary>
    /// Starts far in the past, so no button press counts as recent at start.
    /// </summary>
    [System.NonSerialized]
    public float lastButtonDownTime = -100;
    [System.NonSerialized]
    public Vector3 jumpDir = Vector3.up;
}

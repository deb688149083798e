/// <summary>
/// Has the same four members in the same order as BossMovementTransferOnJump, so their integer
/// values match.
/// </summary>
[System.Serializable]
public enum MovementTransferOnJump {
    None,
    InitTransfer,
    PermaTransfer,
    PermaLocked
}

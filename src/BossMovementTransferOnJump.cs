/// <summary>
/// Four serializable modes, None through PermaLocked, for boss jump movement transfer.
/// </summary>
[System.Serializable]
public enum BossMovementTransferOnJump {
	None,
	InitTransfer,
	PermaTransfer,
	PermaLocked
}

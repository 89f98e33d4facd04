/*
 * Same four values and order as MovementTransferOnJump, but a distinct type.
 */
using System;

[Serializable]
public enum player1movementtransferOnJump{
	None, 
	InitTransfer,
	PermaTransfer,
	PermaLocked
}

/*
 * A separate type with the same four values, so converting between them needs a cast.
 */
using System;

[Serializable]
public enum player2movementtransferOnJump{
	None, 
	InitTransfer,
	PermaTransfer,
	PermaLocked
}

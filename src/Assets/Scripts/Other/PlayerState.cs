/// <summary>
/// Values are powers of two combined as flags; Dead is zero, the absence of every flag.
/// </summary>
public enum PlayerState : byte {
	Dead = 0,
	Alive = 1,
	Invincible = 2,
	SuperMode = 4,
	ChangedDirecting = 8
}

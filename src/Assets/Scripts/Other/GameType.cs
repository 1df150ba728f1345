/// <summary>
/// Byte-backed game modes; only Practice keeps the practice object set.
/// </summary>
public enum GameType : byte {
	Practice,
	Regular,
	Competitive
}

/// <summary>
/// Spawn orientations, with None as zero and Any last.
/// </summary>
public enum SpawnType
{
	None = 0, 
	Horizontal, 
	Vertical, 
	Any
}

/// <summary>
/// Selects whether playback runs once or loops.
/// </summary>
public enum GAFWrapMode
{
	Once = 0,
	Loop = 1,
}

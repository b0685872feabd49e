/// <summary>
/// MaxQusetion sets how many Sick_Question keys SickGame.Init creates.
/// </summary>
public static class Const
{
	/// <summary>
	/// The max qusetion.
	/// </summary>
	public const int MaxQusetion = 211;
}

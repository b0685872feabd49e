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

/// <summary>
/// Collection item numbers passed to SickGame.ReadyGetItem and GetItem.
/// </summary>
public static class SickItem
{
	public const int PromiseBigBoss = 2;
	public const int HateApe = 5;
}

public enum Item
{
	kStrongOneMin = 6,
	kRandomScore = 9,
}

public static class Constant
{
	/// <summary>
	/// Indexes into Settings' sounds.
	/// </summary>
	public enum SE
	{
		kBtnClick = 1,
	}
}

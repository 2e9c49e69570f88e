/// <summary>
/// Holds start and end offsets for two markers, each -1 when unset. HasFirst and HasSecond report
/// whether either offset of a marker is set, and Copy returns a member-wise copy.
/// </summary>
class MarkerPositions
{
	public int firstStart = -1;
	public int firstEnd = -1;
	public int secondStart = -1;
	public int secondEnd = -1;

	public MarkerPositions()
	{
	}

	public MarkerPositions(int firstStart, int firstEnd, int secondStart, int secondEnd)
	{
		this.firstStart = firstStart;
		this.firstEnd = firstEnd;
		this.secondStart = secondStart;
		this.secondEnd = secondEnd;
	}

	public MarkerPositions Copy
	{
		get
		{
			MarkerPositions copy = (MarkerPositions)this.MemberwiseClone();
			return copy;
		}
	}

	internal bool HasFirst
	{
		get
		{
			return firstStart > -1 || firstEnd > -1;
		}
	}

	internal bool HasSecond
	{
		get
		{
			return secondStart > -1 || secondEnd > -1;
		}
	}
}

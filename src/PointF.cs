/// <summary>
/// A mutable pair of float coordinates set by its constructor.
/// </summary>
public class PointF
{
	public PointF(float x, float y)
	{
		this.x = x;
		this.y = y;
	}
	public float x;
	public float y;
}

/// <summary>
/// One title record, in km: the total distance where it starts and the five island legs after it.
/// </summary>
public class AppellationData {

	public float totalDistance;
	public float distance1;
	public float distance2;
	public float distance3;
	public float distance4;
	public float distance5;
}

/// <summary>
/// One title record, in km: the total distance where it ends and its five island legs.
/// The last record's first leg is endless (Infinity), so the level stays at 51 (5 puzzle regions, 51
/// letters) and the voyage sails on.
/// </summary>
public class AppellationData {

	public float totalDistance;
	public float distance1;
	public float distance2;
	public float distance3;
	public float distance4;
	public float distance5;
}

using System.Collections.Generic;
using Parse;

/// <summary>
/// The player's fish counts as a Parse record; a new one carries an empty list.
/// </summary>
public class FishData : ParseObject {

	public FishData() { FishCountList = new List<int>(); }

	public string UserID { get { return GetProperty<string>(); } set { SetProperty(value); } }
	public string UserData_Name { get { return GetProperty<string>(); } set { SetProperty(value); } }
	public IList<int> FishCountList { get { return GetProperty<IList<int>>(); } set { SetProperty(value); } }
}

using System.Collections.Generic;
using Parse;

/// <summary>
/// The player's material counts as a Parse record; a new one carries an empty list.
/// </summary>
public class MaterialData : ParseObject {

	public MaterialData() { MaterialCountList = new List<int>(); }

	public string UserID { get { return GetProperty<string>(); } set { SetProperty(value); } }
	public string UserData_Name { get { return GetProperty<string>(); } set { SetProperty(value); } }
	public IList<int> MaterialCountList { get { return GetProperty<IList<int>>(); } set { SetProperty(value); } }
}

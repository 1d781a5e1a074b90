using System.Collections.Generic;
using Parse;

/// <summary>
/// The player's material counts as a Parse record.
/// </summary>
public class MaterialData : ParseObject {

	public string UserID { get { return GetProperty<string>(); } set { SetProperty(value); } }
	public string UserData_Name { get { return GetProperty<string>(); } set { SetProperty(value); } }
	public IList<int> MaterialCountList { get { return GetProperty<IList<int>>(); } set { SetProperty(value); } }
}

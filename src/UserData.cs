/*
 * Maps the player's saved progress onto one Parse record, reached through typed properties. Each
 * getter and setter goes through ParseObject.GetProperty and SetProperty, which key the field by
 * the calling property's name. A property's name is therefore its stored field name, and renaming
 * one reads and writes a different key. BecomeParseServer.SaveData looks up an existing record by
 * its UserID field and writes this object over it, reusing that record's object id.
 */
using System.Collections.Generic;
using Parse;

/// <summary>
/// The player's main Parse record, one property per key. A new one carries an empty name, which
/// is all a load of a fresh (overwritten) record reads: it goes to the name entry.
/// </summary>
public class UserData : ParseObject {

	/// <summary>
	/// Only the name is assigned here; every other property stays unset on a new object until the
	/// game assigns it.
	/// </summary>
	public UserData() { UserData_Name = string.Empty; }

	/// <summary>
	/// SaveData queries by this field and takes the first match, so the UserID must be set before
	/// saving or no earlier record is found to overwrite.
	/// </summary>
	public string UserID { get { return GetProperty<string>(); } set { SetProperty(value); } }
	public string UserData_Name { get { return GetProperty<string>(); } set { SetProperty(value); } }
	public float UserData_Distance { get { return GetProperty<float>(); } set { SetProperty(value); } }
	public int UserData_DistanceLevel { get { return GetProperty<int>(); } set { SetProperty(value); } }
	public int UserData_Level_Fishery { get { return GetProperty<int>(); } set { SetProperty(value); } }
	public int UserData_Level_Fishboat { get { return GetProperty<int>(); } set { SetProperty(value); } }
	public int UserData_Level_SpecialFisherman { get { return GetProperty<int>(); } set { SetProperty(value); } }
	public int UserData_Level_Fisherman { get { return GetProperty<int>(); } set { SetProperty(value); } }
	public int UserData_Level_Fishnet { get { return GetProperty<int>(); } set { SetProperty(value); } }
	public int UserData_Level_Bait { get { return GetProperty<int>(); } set { SetProperty(value); } }
	public IList<int> UserData_Level_Pet { get { return GetProperty<IList<int>>(); } set { SetProperty(value); } }
	public IList<int> UserData_Level_GhostShop { get { return GetProperty<IList<int>>(); } set { SetProperty(value); } }
	public IList<int> UserData_Level_GhostShopValue { get { return GetProperty<IList<int>>(); } set { SetProperty(value); } }
	public int UserData_Level_Fishbowl { get { return GetProperty<int>(); } set { SetProperty(value); } }
	public IList<int> UserData_Level_Quest { get { return GetProperty<IList<int>>(); } set { SetProperty(value); } }
	public int UserData_Level_Puzzle { get { return GetProperty<int>(); } set { SetProperty(value); } }
	/// <summary>
	/// Gold is the only long property; the other counts are int, and distance is a float.
	/// </summary>
	public long UserData_Gold { get { return GetProperty<long>(); } set { SetProperty(value); } }
	public int UserData_Jewel { get { return GetProperty<int>(); } set { SetProperty(value); } }
	public int UserData_Blackpearl { get { return GetProperty<int>(); } set { SetProperty(value); } }
	public int UserData_Lottery { get { return GetProperty<int>(); } set { SetProperty(value); } }
	public IList<int> UserData_Posion { get { return GetProperty<IList<int>>(); } set { SetProperty(value); } }
	public IDictionary<string, int> UserData_Seamonster { get { return GetProperty<IDictionary<string, int>>(); } set { SetProperty(value); } }
	public IDictionary<string, string> UserData_Reward_Puzzle { get { return GetProperty<IDictionary<string, string>>(); } set { SetProperty(value); } }
	/// <summary>
	/// Typed as a concrete List&lt;string&gt;, unlike the IList&lt;int&gt; and IDictionary
	/// properties around it.
	/// </summary>
	public List<string> UserData_Reward_Coupon { get { return GetProperty<List<string>>(); } set { SetProperty(value); } }
	public int UserData_ResetCount { get { return GetProperty<int>(); } set { SetProperty(value); } }
	public IList<int> UserData_MastersItem_Level { get { return GetProperty<IList<int>>(); } set { SetProperty(value); } }
	public IList<int> UserData_MastersItem_Value { get { return GetProperty<IList<int>>(); } set { SetProperty(value); } }
}

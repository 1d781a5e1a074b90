/*
 * Reads each data table with XmlParser.Read for the en and ja locales and checks its row count and
 * one filled field in every row. The local Check does both for a path taken under the locale
 * folder.
 */
using Xunit;

public class DataTests
{
	// Every data file reads into its row class in both locales, with the rows the code indexes.
	[Theory]
	[InlineData("en")]
	[InlineData("ja")]
	public void EveryDataFileReadsIntoItsClass(string locale)
	{
		void Check<T>(string file, int count, Func<T, bool> filled) where T : new()
		{
			List<T> rows = XmlParser.Read<T>(locale + "/" + file, false, false);
			// The message carries the file and the count found, so a failing case shows which
			// table is off.
			Assert.True(rows.Count == count, file + ": " + rows.Count + " rows");
			Assert.All(rows, r => Assert.True(filled(r), file));
		}
		Check<FisheryItemData>("FishData", 20, r => r.name != "");
		Check<FisheryItemData>("MaterialData", 14, r => r.name != "");
		foreach (string u in new[] { "Fishery", "FishBoat", "FisherMan", "FishNet", "Bait" })
			Check<UpgradeData>("UpgradeData_" + u, 10, r => r.desc != "");
		Check<AppellationData>("AppellationData", 11, r => r.distance5 > 0);
		Check<StoryData>("StoryData", 51, r => r.storyMent != "");
		for (int i = 1; i <= 4; i++)
			Check<PetData>("PetData" + i, 5, r => r.effect > 0);
		for (int i = 1; i <= 13; i++)
			Check<GhostShopItemData>("GhostShopItemData/GhostShopItemData" + i, 5, r => r.effect.Any(char.IsDigit));
		Check<GhostShopSaleData>("GhostShopItemData/GhostShopSaleData", 3, r => r.value > 0);
		for (int i = 1; i <= 3; i++)
			Check<QuestData>("QuestData" + i, 10, r => r.name != "");
		Check<GuideMent>("GuideMent", 10, r => r.ment != "");
	}
}

/*
 * Checks that launching shows scLogo playing warterDrop at 1.3 seconds, has moved to scBase by 1.5
 * seconds, and logs no exception.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void LogoPlaysTheWaterDropThenLoadsTheBaseScene()
	{
		using var play = new Play();
		string output = play.Run("wait 1.3\nshow\nwait 0.2\nshow");
		string[] shows = output.Split("scene: ");
		Assert.StartsWith("scLogo", shows[1]);
		Assert.Contains("warterDrop (played warterDrop)", shows[1]);
		Assert.StartsWith("scBase", shows[2]);
		Assert.DoesNotContain("Exception", play.Errors);
	}
}

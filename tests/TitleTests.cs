using Xunit;

namespace Escape.Tests {
	public class TitleTests {
		[Fact]
		public void TheGameStartsAtTheTitleWithItsButtonsAndAds() {
			using (Player player = new Player()) {
				string screen = Player.LastLook(player.Play("look"));
				Assert.Contains("[Layout_Title]", screen);
				Assert.Contains("title_button_start", screen);
				Assert.Contains("SoundSwitch = sound_on", screen);
				Assert.Contains("ads: IMobileBannerAd (0, -510), WebclapAd (0, -362)", screen);
				Assert.DoesNotContain("[Layout_Game]", screen);
			}
		}
	}
}

/*
 * Plays the story through to its end and checks the clear screen: its four buttons, the ad and
 * analytics event that come with it, the two ways back to the title, and what the other three
 * buttons open.
 */
using Xunit;

namespace Escape.Tests {
	public class ClearTests {
		const string ToTheEnd = "@game1\n@game2\n@game3\n@game4\n@game5\n@game6\n@game7\n";

		[Fact]
		public void TheEndOfTheStoryShowsTheClearScreenWithItsAdAndEvent() {
			using (Player player = new Player()) {
				string output = player.Play(ToTheEnd + "look");
				string screen = Player.LastLook(output);
				Assert.Contains("[Layout_Clear]\n  clear_button_top\n  clear_button_review\n  clear_button_more\n  clear_button_next\n", screen);
				Assert.DoesNotContain("[Layout_Game]", screen);
				Assert.Contains("ads: WebclapAd (0, -336)", screen);
				Assert.Contains("analytics: director clear clear", output);
			}
		}

		[Fact]
		public void TheTopButtonAndTheBackKeyReturnToTheTitle() {
			// The same check runs once for the top button and once for the back key, each in its
			// own new Player.
			foreach (string leave in new[] { "tap clear_button_top", "back" }) {
				using (Player player = new Player()) {
					string screen = Player.LastLook(player.Play(ToTheEnd + leave + "\nlook"));
					Assert.Contains("[Layout_Title]", screen);
					Assert.DoesNotContain("[Layout_Clear]", screen);
				}
			}
		}

		[Fact]
		public void TheReviewMoreAndNextButtonsOpenTheirPages() {
			using (Player player = new Player()) {
				string output = player.Play(ToTheEnd + "tap clear_button_review\ntap clear_button_more\ntap clear_button_next");
				Assert.Contains("url: market://details?id=com.MIVATRA.escapeFromRedRidingHood", output);
				Assert.Contains("url: https://play.google.com/store/apps/details?id=com.MIVATRA.moneyFarm&referrer=utm_source%3DredRidingHood_Clear%26utm_medium%3DredRidingHood_Clear%26utm_content%3DredRidingHood_Clear\n", output);
				Assert.Contains("url: http://moe.dornetro.com/category.html?category=escape", output);
			}
		}
	}
}

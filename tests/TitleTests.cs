/*
 * Runs the built game once per test from a fresh Player folder, sends title-screen commands and
 * checks the printed text, usually the screens that Player.Looks cuts out after each "look"
 * command. A Player's folder lives for the whole test, so a second Play call starts the game again
 * on whatever the first run left there; this is how restarts are tested.
 */
using Xunit;

namespace Escape.Tests {
	public class TitleTests {
		[Fact]
		public void TheGameStartsAtTheTitleWithItsButtonsAndAds() {
			using (Player player = new Player()) {
				string output = player.Play("look");
				string screen = Player.LastLook(output);
				Assert.Contains("[Layout_Title]\n  title_button_start\n  title_button_continue\n  title_button_other_game\n  title_button_prof\n  SoundSwitch = sound_on\n", screen);
				Assert.Contains("ads: IMobileBannerAd (0, -510), WebclapAd (0, -362)", screen);
				Assert.DoesNotContain("[Layout_Game]", screen);
				Assert.Contains("analytics: forProgrammer start mainScript", output);
				Assert.Contains("ad: app-start rectangle ad shown", output);
			}
		}

		[Fact]
		public void StartTheFirstTimeOpensTheFirstRoomWithTheOpeningStory() {
			using (Player player = new Player()) {
				string output = player.Play("tap title_button_start\nlook");
				string screen = Player.LastLook(output);
				Assert.Contains("point server: balance 0", output);
				Assert.Contains("sound: Sound/Voice/1", output);
				Assert.Contains("BigCharacter/BigTextArea \"おばあさんが、狼だったなんて…\"", screen);
				Assert.Contains("[Layout_Room1]", screen);
				Assert.DoesNotContain("[Layout_Title]", screen);
				Assert.Contains("ads: IMobileIconAd_bottom (0, -362), IMobileIconAd_top (160, 507), WebclapBannerAd (0, -504)", screen);
			}
		}

		[Fact]
		public void StartAfterAGameWasStartedAsksFirstCancelStaysAndOkBeginsAnew() {
			using (Player player = new Player()) {
				// The four looks follow the command order: after playing game1, after Start asks,
				// after Cancel, and after Start then OK. The last one must show the opening story
				// again and no "parcentage" progress digits.
				string[] looks = Player.Looks(player.Play("@game1\nlook\nback\ntap title_button_start\nlook\ntap dialog_cancel\nlook\ntap title_button_start\ntap dialog_ok\nlook"));
				Assert.Contains("parcentage/number3 = number_3", looks[0]);
				Assert.Contains("[Layout_Title_Dialog]\n  dialog_ok\n  dialog_cancel", looks[1]);
				Assert.DoesNotContain("[Layout_Title_Dialog]", looks[2]);
				Assert.Contains("[Layout_Title]", looks[2]);
				Assert.Contains("BigCharacter/BigTextArea \"おばあさんが、狼だったなんて…\"", looks[3]);
				Assert.Contains("room1_memo_right1", looks[3]);
				Assert.DoesNotContain("parcentage", looks[3]);
			}
		}

		[Fact]
		public void ContinueAfterARestartComesBackAtTheStagesFirstRoomWithTheSavedGame() {
			using (Player player = new Player()) {
				// The first run plays four recorded games and quits; the second run, in the same
				// folder, finds the saved game there when Continue is tapped.
				player.Play("@game1\n@game2\n@game3\n@game4");
				string screen = Player.LastLook(player.Play("tap title_button_continue\nlook"));
				Assert.Contains("[Layout_Room1]", screen);
				Assert.Contains("room1_memo_left", screen);
				Assert.Contains("ItemImage1 = item_12", screen);
				Assert.Contains("parcentage/number2 = number_3\n  parcentage/number3 = number_5", screen);
				Assert.DoesNotContain("BigCharacter", screen);
			}
		}

		[Fact]
		public void WithTheServerUnreachableStartAndContinueShowTheConnectionPopup() {
			using (Player player = new Player()) {
				// "network off" comes first, so every server call after it fails; tapping the
				// background closes the popup, and Continue must not reach the game layout either.
				string[] looks = Player.Looks(player.Play("network off\ntap title_button_start\nlook\ntap background\nlook\ntap title_button_continue\nlook"));
				Assert.Contains("[Layout_TitlePop]", looks[0]);
				Assert.DoesNotContain("[Layout_TitlePop]", looks[1]);
				Assert.Contains("[Layout_Title]", looks[1]);
				Assert.Contains("[Layout_TitlePop]", looks[2]);
				Assert.DoesNotContain("[Layout_Game]", looks[2]);
			}
		}

		[Fact]
		public void TheLinksOpenTheirPages() {
			using (Player player = new Player()) {
				string output = player.Play("tap title_button_other_game\ntap title_button_prof");
				Assert.Contains("url: http://games.example/category.html?category=escape", output);
				Assert.Contains("url: http://games.example/character.html", output);
			}
		}

		[Fact]
		public void TheSoundSwitchIsKeptAfterARestartAndSilencesTheGame() {
			using (Player player = new Player()) {
				Assert.Contains("SoundSwitch = sound_off", Player.LastLook(player.Play("tap SoundSwitch\nlook")));
				// The second run starts with the switch still off from the first run, so Start
				// must play no voice; switching sound on and continuing then plays it.
				string output = player.Play("look\ntap title_button_start\nback\ntap SoundSwitch\nlook\ntap title_button_continue");
				Assert.Contains("SoundSwitch = sound_off", Player.Looks(output)[0]);
				// Splitting on a phrase gives one more part than its occurrences, so Length - 1
				// counts the voice lines: exactly one.
				Assert.Equal(1, output.Split("sound: Sound/Voice/1").Length - 1);
				Assert.True(output.IndexOf("sound: Sound/Voice/1") > output.IndexOf("sound: on"));
				Assert.Contains("SoundSwitch = sound_on", Player.Looks(output)[1]);
			}
		}

		[Fact]
		public void TheBackKeyOnTheTitleShowsTheQuitAdAndQuits() {
			using (Player player = new Player()) {
				string output = player.Play("back\nlook");
				Assert.Contains("ad: quit-confirmation ad shown, quit confirmed\napplication: quit", output);
				// Quit ends the process before the next command, so "> look" never shows up in the
				// output.
				Assert.DoesNotContain("> look", output);
			}
		}
	}
}

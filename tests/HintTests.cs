using Xunit;

namespace Escape.Tests {
	public class HintTests {
		/// <summary>
		/// Picks up the first coin and taps away its notice, which leaves the balance at 1.
		/// </summary>
		const string OneCoin = "tap hint_coin1\ntap EventModeTapArea\n";

		[Fact]
		public void EachCoinRaisesTheBalanceOnceAndIsGoneForGood() {
			using (Player player = new Player()) {
				string screen = Player.LastLook(player.Play(Player.Opening + "tap hint_coin1\nlook"));
				Assert.Contains("[Layout_ItemGet]\n  item = item_get_100", screen);
				Assert.Contains("NoCharacter/OnlyTextArea \"ヒントコインを入手しました\"", screen);
				Assert.DoesNotContain("hint_coin1", screen);
			}
			using (Player player = new Player()) {
				// After three stages, a new game is started over the saved one. The eight coins
				// must each have paid out exactly once, and the restart must not pay a ninth.
				string output = player.Play("@game1\n@game2\n@game3\nback\ntap title_button_start\ntap dialog_ok\n" + Player.Taps(11) + "look");
				for (int coin = 1; coin <= 8; coin++) {
					// The newline keeps "balance 1" from also matching "balance 10" and longer
					// numbers.
					Assert.Contains("point server: +1, balance " + coin + "\n", output);
					Assert.Contains("analytics: director coin " + coin + "\n", output);
				}
				Assert.DoesNotContain("balance 9", output);
				string screen = Player.LastLook(output);
				Assert.Contains("room1_rack", screen);
				Assert.DoesNotContain("hint_coin1", screen);
			}
		}

		[Fact]
		public void TheHelpIconShowsTheFullScreenAdAndTheHintListWhosePagesTurn() {
			using (Player player = new Player()) {
				string output = player.Play(Player.Opening + OneCoin + "tap game_helpIcon\nlook\ntap hint_page_move_arrow_right\nlook\ntap hint_page_move_arrow_right\nlook\ntap hint_page_move_arrow_left\nlook\ntap hint_page_move_arrow_left\nlook");
				string[] looks = Player.Looks(output);
				Assert.Contains("ad: full-screen ad shown", output);
				// A balance of 1 shows its tens slot as "dummy" and its units slot as number_1.
				Assert.Contains("nowPoint/number_1 = dummy\n  nowPoint/number_2 = number_1", looks[0]);
				// The list shows four hints a page: page one holds hints 1 to 4 and page three
				// ends at 12. The first page has no left arrow and the last page has no right
				// arrow. "hint_list_before1" marks hint 1 as locked.
				Assert.Contains("hint_list_button1 = hint_list_button1\n  hint_list_button2 = hint_list_button2\n  hint_list_button3 = hint_list_button3\n  hint_list_button4 = hint_list_button4\n  hint_list_before1 = hint_list_before1", looks[0]);
				Assert.DoesNotContain("hint_page_move_arrow_left", looks[0]);
				Assert.Contains("hint_list_button1 = hint_list_button5", looks[1]);
				Assert.Contains("hint_page_move_arrow_left\n  hint_page_move_arrow_right", looks[1]);
				Assert.Contains("hint_list_button4 = hint_list_button12\n  hint_list_before1 = hint_list_before9", looks[2]);
				Assert.DoesNotContain("hint_page_move_arrow_right", looks[2]);
				Assert.Contains("hint_list_button1 = hint_list_button5", looks[3]);
				Assert.Contains("hint_list_button1 = hint_list_button1", looks[4]);
				Assert.Contains("ads: WebclapBannerAd (0, -504)", looks[0]);
				// The second Play is a new process, so the balance shown here comes back from the
				// saved game.
				string later = Player.LastLook(player.Play("tap title_button_continue\ntap game_helpIcon\nlook"));
				Assert.Contains("nowPoint/number_1 = dummy\n  nowPoint/number_2 = number_1", later);
			}
		}

		[Fact]
		public void TheCoinInfoTellsTheCoinsLeftOrThatAllAreFoundWhichOpensEveryHint() {
			using (Player player = new Player()) {
				string[] looks = Player.Looks(player.Play(Player.Opening + OneCoin + "tap game_helpIcon\ntap hint_coin_conf\nlook\ntap hintCoinRest/hint_popup_batsu\nlook"));
				// Seven coins remain: eight in all, minus the one just picked up.
				Assert.Contains("hintCoinRest/restCoin/number1 = dummy\n  hintCoinRest/restCoin/number2 = number_7", looks[0]);
				Assert.DoesNotContain("[Layout_HintPop]", looks[1]);
			}
			using (Player player = new Player()) {
				// Three stages collect all eight coins. The coin info then reports completion, no
				// lock marks are shown, and hint 3 opens with its more-hint already open, without
				// spending.
				string[] looks = Player.Looks(player.Play("@game1\n@game2\n@game3\ntap game_helpIcon\ntap hint_coin_conf\nlook\ntap hintCoinComp/hint_popup_batsu\ntap hint_list_button3\nlook"));
				Assert.Contains("[Layout_HintPop]\n  hintCoinComp\n", looks[0]);
				Assert.DoesNotContain("hint_list_before1", looks[0]);
				Assert.Contains("hint_text = hint_3", looks[1]);
				Assert.Contains("hint_more_hint_after", looks[1]);
			}
		}

		[Fact]
		public void ALockedHintWithNoCoinsOffersTheOfferWallWhichGrantsNothing() {
			using (Player player = new Player()) {
				// With a balance of 0, a locked hint offers the offer wall. Coming back from it
				// grants nothing, so the balance stays 0 and the hint stays locked.
				string output = player.Play(Player.Opening + "tap game_helpIcon\ntap hint_list_button1\nlook\ntap hintCoinGet/hint_popup_yes\ntap hintCoinGet/hint_popup_no\nlook\ntap hint_list_button1\nlook");
				string[] looks = Player.Looks(output);
				Assert.Contains("[Layout_HintPop]\n  hintCoinGet\n", looks[0]);
				Assert.Contains("offer wall: opened", output);
				Assert.DoesNotContain("[Layout_HintPop]", looks[1]);
				Assert.Contains("[Layout_HintList]", looks[1]);
				Assert.Contains("nowPoint/number_2 = number_0", looks[1]);
				Assert.Contains("[Layout_HintPop]\n  hintCoinGet\n", looks[2]);
			}
		}

		[Fact]
		public void ALockedHintWithCoinsCostsOneCoinToOpen() {
			using (Player player = new Player()) {
				// "No" leaves hint 2 locked. "Yes" spends one coin (1 − 1 = 0) and unlocks only
				// hint 2, so hint 1 keeps its lock mark.
				string output = player.Play(Player.Opening + OneCoin + "tap game_helpIcon\ntap hint_list_button2\nlook\ntap hintCoinUse/hint_popup_no\nlook\ntap hint_list_button2\ntap hintCoinUse/hint_popup_yes\nlook\ntap hint_list_button2\nlook");
				string[] looks = Player.Looks(output);
				Assert.Contains("[Layout_HintPop]\n  hintCoinUse\n", looks[0]);
				Assert.DoesNotContain("[Layout_HintPop]", looks[1]);
				Assert.Contains("point server: -1 for hint, balance 0", output);
				Assert.Contains("hint_list_before2 = dummy", looks[2]);
				Assert.Contains("hint_list_before1 = hint_list_before1", looks[2]);
				Assert.Contains("nowPoint/number_2 = number_0", looks[2]);
				Assert.Contains("[Layout_Hint]", looks[3]);
				Assert.Contains("hint_text = hint_2", looks[3]);
				Assert.DoesNotContain("[Layout_HintList]", looks[3]);
			}
		}

		[Fact]
		public void MoreHintNeedsThreeCoinsThenStaysOpenAfterARestart() {
			using (Player player = new Player()) {
				// One coin opens the hint, which leaves 0, so the more-hint asks the player to get
				// coins.
				string[] looks = Player.Looks(player.Play(Player.Opening + OneCoin + "tap game_helpIcon\ntap hint_list_button1\ntap hintCoinUse/hint_popup_yes\ntap hint_list_button1\ntap hint_more_hint_before\nlook"));
				Assert.Contains("[Layout_HintPop]\n  hintMoreCoinGet\n", looks[0]);
			}
			using (Player player = new Player()) {
				// Here the balance goes 4 − 1 − 3 = 0. So @game1 must leave exactly four coins, or
				// the "balance 0" check fails.
				string output = player.Play("@game1\ntap game_helpIcon\ntap hint_list_button1\ntap hintCoinUse/hint_popup_yes\ntap hint_list_button1\ntap hint_more_hint_before\nlook\ntap hintMoreCoinUse/hint_popup_yes\nlook\ntap hint_more_hint_after\nlook");
				string[] looks = Player.Looks(output);
				Assert.Contains("[Layout_HintPop]\n  hintMoreCoinUse\n", looks[0]);
				Assert.Contains("point server: -3 for hintMore, balance 0", output);
				Assert.Contains("hint_more_hint_after", looks[1]);
				Assert.DoesNotContain("hint_more_hint_before", looks[1]);
				Assert.Contains("more_hint_text = more_hint_1", looks[2]);
				// After a restart, the paid more-hint opens again without asking for coins.
				string later = Player.LastLook(player.Play("tap title_button_continue\ntap game_helpIcon\ntap hint_list_button1\ntap hint_more_hint_after\nlook"));
				Assert.Contains("more_hint_text = more_hint_1", later);
			}
		}

		[Fact]
		public void TheHintPagesBackArrowsAndListButtonsLeadWhereTheySay() {
			using (Player player = new Player()) {
				string[] looks = Player.Looks(player.Play("@game1\ntap game_helpIcon\ntap hint_list_button1\ntap hintCoinUse/hint_popup_yes\ntap hint_list_button1\ntap hint_back_list\nlook\n"
					+ "tap hint_list_button1\ntap hint_back_arrow\nlook\ntap game_helpIcon\ntap hint_list_button1\ntap hint_more_hint_before\ntap hintMoreCoinUse/hint_popup_yes\ntap hint_more_hint_after\n"
					+ "tap hint_back_hint\nlook\ntap hint_more_hint_after\ntap hint_back_list\nlook\ntap hint_list_button1\ntap hint_more_hint_after\ntap hint_back_arrow\nlook\ntap game_helpIcon\ntap hint_back_arrow\nlook"));
				Assert.Contains("[Layout_HintList]", looks[0]);
				Assert.DoesNotContain("[Layout_Hint]", looks[0]);
				Assert.DoesNotContain("[Layout_Hint", looks[1]);
				// The back arrow leaves every hint screen for the room, whose ads replace the hint
				// list's banner.
				Assert.Contains("ads: IMobileIconAd_bottom (0, -362), IMobileIconAd_top (160, 507), WebclapBannerAd (0, -504)", looks[1]);
				Assert.Contains("[Layout_Hint]", looks[2]);
				Assert.DoesNotContain("[Layout_HintMore]", looks[2]);
				Assert.Contains("[Layout_HintList]", looks[3]);
				Assert.DoesNotContain("[Layout_HintMore]", looks[3]);
				for (int i = 4; i <= 5; i++) {
					Assert.DoesNotContain("[Layout_Hint", looks[i]);
					Assert.Contains("ads: IMobileIconAd_bottom (0, -362), IMobileIconAd_top (160, 507), WebclapBannerAd (0, -504)", looks[i]);
				}
			}
		}

		[Fact]
		public void WithTheServerUnreachableHintsCoinsAndSpendingShowTheConnectionPopupAndTakeNothing() {
			using (Player player = new Player()) {
				// While the network is off, the help icon, a coin pickup and spending a coin each
				// show the connection popup instead. Tapping the background dismisses it. The coin
				// stays in place, nothing is spent, and hint 1 stays locked with a balance of 1.
				string output = player.Play(Player.Opening + "network off\ntap game_helpIcon\nlook\ntap background\ntap hint_coin1\nlook\ntap background\n"
					+ "network on\n" + OneCoin + "tap game_helpIcon\ntap hint_list_button1\nnetwork off\ntap hintCoinUse/hint_popup_yes\nlook\nnetwork on\ntap background\ntap hint_back_arrow\ntap game_helpIcon\nlook");
				string[] looks = Player.Looks(output);
				Assert.Contains("[Layout_TitlePop]", looks[0]);
				Assert.DoesNotContain("[Layout_HintList]", looks[0]);
				Assert.Contains("[Layout_TitlePop]", looks[1]);
				Assert.Contains("hint_coin1", looks[1]);
				Assert.Contains("[Layout_TitlePop]", looks[2]);
				Assert.DoesNotContain("[Layout_HintPop]", looks[2]);
				Assert.DoesNotContain("point server: -1", output);
				Assert.Contains("nowPoint/number_2 = number_1", looks[3]);
				Assert.Contains("hint_list_before1 = hint_list_before1", looks[3]);
			}
		}
	}
}

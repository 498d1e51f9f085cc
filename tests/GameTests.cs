/*
 * Drives the game through scripted Player sessions and checks what its screens and output show:
 * story windows that wait for taps, the speaking face's lip and eye frames, moves between rooms
 * and detail views, items picked up, selected and used, a full bag, each puzzle's wrong and right
 * answers, a whole game to the clear screen, and the back key. Each test writes one
 * newline-separated script of commands (tap, look, wait, back, @game steps), plays it in a fresh
 * Player, and reads the screens its look commands print through Player.Looks or Player.LastLook.
 * State can be planted before play with Save, as the full-bag test does.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Escape.Tests {
	public class GameTests {
		[Fact]
		public void StoryLinesWaitForATapAndShowTheirWindowsThenClose() {
			using (Player player = new Player()) {
				// Five looks: mid-opening story, after Player.Taps(9), after the door tap, after
				// the hint coin, and after one last tap; the asserts below index them from 0 in
				// that order.
				string[] looks = Player.Looks(player.Play("tap title_button_start\ntap EventModeTapArea\ntap EventModeTapArea\nlook\n" + Player.Taps(9)
					+ "look\ntap room1_door\nlook\ntap EventModeTapArea\ntap hint_coin1\nlook\ntap EventModeTapArea\nlook"));
				Assert.Contains("BigCharacter/BigTextArea \"どこにいった？？\"", looks[0]);
				Assert.Contains("BigCharacter/ear = sakura_fase1", looks[0]);
				Assert.Contains("BigCharacter/eye = sakura_ikari_eye", looks[0]);
				Assert.Contains("EventModeTapArea", looks[0]);
				// Neither the big-character window nor the tap area that waits on it may linger
				// once the opening lines are done.
				Assert.DoesNotContain("BigCharacter", looks[1]);
				Assert.DoesNotContain("EventModeTapArea", looks[1]);
				Assert.Contains("tutorial", looks[1]);
				// The door gives a mini-character line with its face sprite, and the hint coin a
				// line with no character, each in its own window.
				Assert.Contains("MiniCharacter/MiniTextArea \"何か、今は開けちゃいけない気が…\"", looks[2]);
				Assert.Contains("MiniCharacter/MiniFace = mini_charlotte_niga", looks[2]);
				Assert.Contains("NoCharacter/OnlyTextArea \"ヒントコインを入手しました\"", looks[3]);
				// The bare word Character covers BigCharacter, MiniCharacter and NoCharacter, so
				// after the last tap no story window of any kind may remain.
				Assert.DoesNotContain("Character", looks[4]);
			}
		}

		[Fact]
		public void WhileAVoicePlaysTheLipsMoveAndTheEyesBlink() {
			using (Player player = new Player()) {
				// The waits add up, so the looks fall at 0, 0.2, 1.0 and 2.0 seconds after the
				// start tap: the lip opens first, is closed by 0.2, the eyes are closed at 1.0,
				// and both are open again at 2.0.
				string[] looks = Player.Looks(player.Play("tap title_button_start\nlook\nwait 0.2\nlook\nwait 0.8\nlook\nwait 1\nlook"));
				// The trailing newline pins the open sprite; without it the _close name, which
				// begins with the same text, would also match.
				Assert.Contains("BigCharacter/lip = charlotte_odoroki_lip\n", looks[0]);
				Assert.Contains("BigCharacter/lip = charlotte_odoroki_lip_close", looks[1]);
				Assert.Contains("BigCharacter/eye = charlotte_odoroki_eye_close", looks[2]);
				Assert.Contains("BigCharacter/eye = charlotte_odoroki_eye\n", looks[3]);
				Assert.Contains("BigCharacter/lip = charlotte_odoroki_lip\n", looks[3]);
			}
		}

		[Fact]
		public void ArrowsDetailsDoorsAndStairsMoveBetweenRoomsAndAreas() {
			using (Player player = new Player()) {
				string output = player.Play("@game1\n@game2\n@game3\n@game4\n@game5\nlook\ntap room6_stairs\ntap RoomChangeArrowRight\ntap RoomChangeArrowLeft\nlook\ntap room1_rack\nlook\ntap BackToRoomArrow\nlook\n"
					+ "tap room1_door\ntap RoomChangeArrowRight\ntap RoomChangeArrowRight\ntap RoomChangeArrowLeft\ntap RoomChangeArrowLeft\ntap RoomChangeArrowBack\ntap room1_floor_door2");
				string[] looks = Player.Looks(output);
				// In room 6 after the fifth stage no room-change arrow is shown; after stairs,
				// right and left back into room 1, only the right arrow is.
				Assert.Contains("[Layout_Room6]", looks[0]);
				Assert.DoesNotContain("RoomChangeArrow", looks[0]);
				Assert.Contains("  RoomChangeArrowRight\n", looks[1]);
				Assert.DoesNotContain("RoomChangeArrowLeft", looks[1]);
				// The rack opens its detail view with the back arrow and with the parcentage
				// digits hidden; back in the room the digits show again.
				Assert.Contains("[Layout_Room1_Detail4]", looks[2]);
				Assert.Contains("BackToRoomArrow", looks[2]);
				Assert.DoesNotContain("parcentage", looks[2]);
				Assert.DoesNotContain("[Layout_Room1_Detail4]", looks[3]);
				Assert.Contains("parcentage/number2 = number_6", looks[3]);
				// Matching starts at the last "> tap room6_stairs" in the output, so room logs
				// from the @game steps before it are left out; each Match joins as its text.
				string rooms = string.Join(" ", Regex.Matches(output.Substring(output.LastIndexOf("> tap room6_stairs")), "log: room (\\d)"));
				// Twelve taps give eleven entries: stairs, the arrows, the door and the floor door
				// each log one room, and the trip into the rack's detail view and back adds one
				// room 1 between them.
				Assert.Equal("log: room 1 log: room 2 log: room 1 log: room 1 log: room 3 log: room 4 log: room 5 log: room 4 log: room 3 log: room 1 log: room 6", rooms);
			}
		}

		[Fact]
		public void ItemsArePickedUpSelectedLookedAtAndUsed() {
			using (Player player = new Player()) {
				string[] looks = Player.Looks(player.Play(Player.Opening + "tap RoomChangeArrowRight\ntap room2_table\ntap room2detail1_table_spoon\nlook\ntap EventModeTapArea\n"
					+ "tap room2detail1_table_feather\ntap EventModeTapArea\ntap ItemArea2\nlook\ntap room2detail1_table_memo1\nlook\ntap EventModeTapArea\n"
					+ "tap ItemArea2\nlook\ntap item\nlook\ntap EventModeTapArea\ntap ItemArea2\ntap item_get_batsu\nlook\n"
					+ "tap BackToRoomArrow\ntap room2_table\ntap room2detail1_table_memo1\nlook\ntap EventModeTapArea\ntap BackToRoomArrow\n"
					+ "tap RoomChangeArrowLeft\ntap room1_memo_right1\ntap room1detail1_memo1\ntap ItemArea1\ntap room1detail1_hole1\nlook"));
				// The spoon opens the item-get view with its big image and line, and lands in the
				// first bag slot as item_1.
				Assert.Contains("[Layout_ItemGet]\n  item = item_get_1", looks[0]);
				Assert.Contains("ItemImage1 = item_1", looks[0]);
				Assert.Contains("\"スプーンか…使えそうね\"", looks[0]);
				// Tapping ItemArea2 selects the feather: its slot takes the selected base, while
				// slot 1 keeps the plain one, the trailing newline ruling out the _selected name.
				Assert.Contains("ItemImage2 = item_2", looks[1]);
				Assert.Contains("ItemArea2 = game_item_base_selected", looks[1]);
				Assert.Contains("ItemArea1 = game_item_base\n", looks[1]);
				// With the feather selected, tapping the memo gives the no-ink line.
				Assert.Contains("\"インクがないと書けないわ\"", looks[2]);
				// Tapping the already selected slot again opens it in the item-get view; tapping
				// item there shows its description, and item_get_batsu closes the view.
				Assert.Contains("[Layout_ItemGet]\n  item = item_get_2", looks[3]);
				Assert.Contains("\"羽ペンです。インクは付いてないようです\"", looks[4]);
				Assert.DoesNotContain("[Layout_ItemGet]", looks[5]);
				Assert.Contains("\"メモ用紙ですね\"", looks[6]);
				// Selecting slot 1 and tapping hole1 uses the spoon up: item_1 is gone from the
				// screen and hole2 appears.
				Assert.Contains("\"穴から向こうの部屋が見えるわ！\"", looks[7]);
				Assert.DoesNotContain("item_1", looks[7]);
				Assert.Contains("room1detail1_hole2", looks[7]);
			}
		}

		[Fact]
		public void WithFiveItemsTheBagIsFull() {
			using (Player player = new Player()) {
				// The save takes the same form Saved writes: a SavableBool_ or SavableInt_ key and
				// a semicolon list of key=value pairs; it marks the opening and tutorial done and
				// fills all five itemBag slots.
				player.Save("SavableBool_flags\topeningEvent=1;GameStarted=1;tutorial=1;itemBox1=1;itemBox2=1;itemBox3=1;itemBox4=1;itemBox5=1;itemAll=1\nSavableInt_itemBag\t1=3;2=5;3=9;4=7;5=8\n");
				string screen = Player.LastLook(player.Play("tap title_button_continue\ntap RoomChangeArrowRight\ntap room2_table\ntap room2detail1_table_spoon\nlook"));
				Assert.Contains("NoCharacter/OnlyTextArea \"！アイテム欄がいっぱいです。今あるアイテムを使って下さい。\"", screen);
				// With the bag full, the spoon stays on the table and item_1 does not show.
				Assert.Contains("room2detail1_table_spoon", screen);
				Assert.DoesNotContain("item_1", screen);
			}
		}

		/// <summary>
		/// One row per puzzle in stage order: before reaches the stage, open brings up the puzzle,
		/// wrong is a wrong try that afterWrong checks, right is the full right entry ending on the
		/// OK tap, cleared and opened are the line and object the right answer reveals, and
		/// percentage the progress digits back in the room.
		/// </summary>
		[Theory]
		[InlineData("@game1", "tap room1_quest_box1", "tap button1", "button1 = room1detail6_button11",
			"tap button1\ntap button2\ntap button2\ntap button2\ntap button3\ntap button3\ntap button3\ntap button4\ntap button4\ntap button5\ntap button5\ntap button5\ntap button6\ntap button7\ntap button7\ntap button8\ntap button8\ntap button8\ntap room1detail6_button_ok",
			"正解です♪", "answer_after", "number2 = dummy\n  parcentage/number3 = number_4")]
		[InlineData("@game1\n@game2", "tap room5_quest_box1\ntap ItemArea3\ntap room5detail3_screw_hole\ntap EventModeTapArea\ntap room5detail3_screw1\ntap EventModeTapArea", "tap number1", "number1 = room5detail3_number0",
			"tap number1\ntap number1\ntap number1\ntap number1\ntap number1\ntap number1\ntap number2\ntap number2\ntap number2\ntap number2\ntap number2\ntap number2\ntap number2\ntap number2\ntap number3\ntap number4\ntap number4\ntap number4\ntap number4\ntap room5detail3_button_ok",
			"さて、何が入ってるのかしら？", "answer_after", "number2 = number_1\n  parcentage/number3 = number_6")]
		[InlineData("@game1\n@game2\n@game3", "tap room4_quest_box1\ntap ItemArea4\ntap room4detail4_button_hole\ntap EventModeTapArea",
			"tap button1\ntap button1\ntap button1\ntap button1\ntap button1\ntap button5\ntap button4\ntap room4detail4_button_ok\ntap EventModeTapArea\ntap button1\ntap button1\ntap button2\ntap button2\ntap button3", "\"あれっ？間違ってたみたい\"",
			"tap EventModeTapArea\ntap button1\ntap button1\ntap button2\ntap button2\ntap button3\ntap button5\ntap button4\ntap room4detail4_button_ok",
			"こんな所でグズグズしてられないわ", "answer_after", "number2 = number_2\n  parcentage/number3 = number_3")]
		[InlineData("@game1\n@game2\n@game3\n@game4", "tap room3_book\ntap room3detail2_quest_box1\ntap ItemArea1\ntap room3detail3_lever1\ntap EventModeTapArea\ntap room3detail3_lever1\ntap EventModeTapArea", "tap button1", "button1 = room3detail3_button11",
			"tap button3\ntap button3\ntap button3\ntap button3\ntap button2\ntap button2\ntap button2\ntap button1\ntap button4\ntap button4\ntap room3detail3_button_ok",
			"サクラちゃん大丈夫かしら？", "answer_after", "number2 = number_3\n  parcentage/number3 = number_8")]
		[InlineData("@game1\n@game2\n@game3\n@game4\n@game5", "tap room6_wall_quest1\ntap ItemArea2\ntap room6detail6_hole", "tap panel1", "number1 = room6detail6_number0",
			"tap panel1\ntap panel2\ntap panel2\ntap panel2\ntap panel3\ntap panel3\ntap room6detail6_button_ok",
			"これぐらいの謎なら簡単ね♪", "room6_door2", "number2 = number_6\n  parcentage/number3 = number_9")]
		[InlineData("@game1\n@game2\n@game3\n@game4\n@game5\n@game6", "tap room6_rack\ntap room6detail1_quest_box1\ntap ItemArea1\ntap room6detail2_button_hole\ntap EventModeTapArea", "tap button1", "\"あれっ？間違ってたみたい\"",
			"tap EventModeTapArea\ntap button1\ntap button3\ntap button1\ntap button3\ntap button1\ntap button3\ntap button1\ntap button3\ntap button2\ntap button4\ntap button2\ntap button4\ntap room6detail2_button_ok",
			"ふぅ、暗記って大変よね", "answer_after", "number2 = number_9\n  parcentage/number3 = number_8")]
		public void APuzzleResetsOnAWrongAnswerAndClearsOnTheRightOne(string before, string open, string wrong, string afterWrong, string right, string cleared, string opened, string percentage) {
			using (Player player = new Player()) {
				// The last line of right is the OK tap; it is also sent after wrong, so every
				// row's wrong entry is submitted before the first look.
				string okButton = right.Substring(right.LastIndexOf('\n') + 1);
				// After the right answer the script passes Player.Taps(2) and the back arrow, so
				// the third look is of the room, where the progress digits show.
				string[] looks = Player.Looks(player.Play(before + "\n" + open + "\n" + wrong + "\n" + okButton + "\nlook\n" + right + "\nlook\n" + Player.Taps(2) + "tap BackToRoomArrow\nlook"));
				Assert.Contains(afterWrong, looks[0]);
				// Before the right answer neither its line nor what it opens may show; both must
				// after it.
				Assert.DoesNotContain(cleared, looks[0]);
				Assert.DoesNotContain(opened, looks[0]);
				Assert.Contains(cleared, looks[1]);
				Assert.Contains(opened, looks[1]);
				Assert.Contains(percentage, looks[2]);
			}
		}

		[Fact]
		public void TheWholeGamePlaysFromANewGameToTheClearScreen() {
			using (Player player = new Player()) {
				string output = player.Play("@game1\nlook\n@game2\nlook\n@game3\nlook\n@game4\nlook\n@game5\nlook\n@game6\nlook\n@game7\nlook");
				string[] looks = Player.Looks(output);
				// The number2 and number3 sprites under parcentage after each of the first six
				// stages, dummy being the blank sprite; each entry is matched in the look of the
				// same stage.
				string[] percentages = { "dummy\n  parcentage/number3 = number_3", "number_1\n  parcentage/number3 = number_4", "number_1\n  parcentage/number3 = number_8",
					"number_3\n  parcentage/number3 = number_5", "number_6\n  parcentage/number3 = number_5", "number_7\n  parcentage/number3 = number_7" };
				for (int i = 0; i < percentages.Length; i++) Assert.Contains("parcentage/number2 = " + percentages[i], looks[i]);
				// IndexOf finds first occurrences, so each stage log must come after the voice
				// named with it.
				Assert.True(output.IndexOf("log: stage 2") > output.IndexOf("sound: Sound/Voice/27"));
				Assert.True(output.IndexOf("log: stage 3") > output.IndexOf("sound: Sound/Voice/32"));
				Assert.Contains("sound: Sound/Voice/46", output);
				Assert.Contains("[Layout_Clear]", looks[6]);
				Assert.DoesNotContain("exception", output);
			}
		}

		[Fact]
		public void TheBackKeyInTheGameReturnsToTheTitleAndATapShowsTheTapEffect() {
			using (Player player = new Player()) {
				// Three looks: after a second with no tap, 0.1 seconds after tapping the rack, and
				// after the back key from the rack's detail view.
				string[] looks = Player.Looks(player.Play(Player.Opening + "wait 1\nlook\ntap room1_rack\nwait 0.1\nlook\nwait 1\nback\nlook"));
				// No tap effect shows after a second without taps, while 0.1 seconds after a tap
				// it shows with an alpha that starts 0.
				Assert.DoesNotContain("tapEffect (alpha", looks[0]);
				Assert.Contains("tapEffect (alpha 0.", looks[1]);
				Assert.Contains("[Layout_Title]", looks[2]);
				Assert.DoesNotContain("[Layout_Game]", looks[2]);
				// The open bracket with no closing one matches Layout_Room1 and every
				// Layout_Room1_ detail view, so none of them may stay active.
				Assert.DoesNotContain("[Layout_Room1", looks[2]);
			}
		}
	}
}

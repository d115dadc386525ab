// One short test a job, driving the example's scene as the example does.
using System.Linq;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a new World, which clears the previous scene and resets the statics, and then
/// matches substrings of the printed screen.
/// </summary>
public class JobsTests {
	// Run the commands; the screen after the last.
	static string Play(World world, params string[] commands) {
		string _screen = world.Screen();
		foreach (string _command in commands) _screen = world.Run(_command);
		return _screen;
	}

	/// <summary>
	/// Call skips disabled scripts, so false means the camera no longer follows the player.
	/// </summary>
	static bool Camera_follows() {
		return GameObject.Find("Main Camera").GetComponent<WowCamera_003>().enabled;
	}

	/// <summary>
	/// The level code alone decides which main-menu buttons show; each expected line ends with the
	/// newline that AppendLine adds.
	/// </summary>
	[Theory]
	[InlineData("111111", "[Panel_MenuMain] Centralize | Chat | Time | Player Anims | Robot On | Shuttle On | OBE On | Ray On | Aura On | Home | Quit\n")]
	[InlineData("01Reg", "[Panel_MenuMain] Centralize | Chat | Time | Player Anims | Shuttle On | OBE On | Aura On | Home | Quit\n")]
	[InlineData("00Reg", "[Panel_MenuMain] Chat | Time | Player Anims | Shuttle On | OBE On | Aura On | Home | Quit\n")]
	public void The_main_menu_follows_the_rights_of_the_level(string level, string menu) {
		Assert.Contains(menu, new World(level).Screen());
	}

	[Fact]
	public void A_switch_toggles_its_text_and_its_action_a_plain_button_stays() {
		World w = new World("111111");
		string s = Play(w, "click OBE On");
		Assert.Contains("| OBE Off |", s);
		Assert.Contains("Ether: parent Player, active True,", s);
		// Clicking OBE Off flips the switch back and hides Ether again.
		s = Play(w, "click OBE Off", "click Time", "click Home");
		Assert.Contains("| Time | Player Anims | Robot On | Shuttle On | OBE On | Ray On | Aura On | Home |", s);
		Assert.Contains("Ether: parent Player, active False,", s);
	}

	[Fact]
	public void Chat_opens_and_closes_the_chat_panel() {
		World w = new World("111111");
		Assert.Contains("[Panel_Chat]", Play(w, "click Chat"));
		// The second click closes the panel, and the pop-up stays inactive.
		string s = Play(w, "click Chat");
		Assert.DoesNotContain("[Panel_Chat]", s);
		Assert.Contains("Chat message: parent Chat, active False,", s);
	}

	[Fact]
	public void Quit_asks_first_Cancel_closes_Confirm_quits() {
		World w = new World("111111");
		// Cancel closes the panel with quit still false; Confirm sets it.
		Assert.Contains("[Panel_Confirm] Cancel | Confirm\n", Play(w, "click Quit"));
		Assert.DoesNotContain("[Panel_Confirm]", Play(w, "click Cancel"));
		Assert.False(w.quit);
		Play(w, "click Quit", "click Confirm");
		Assert.True(w.quit);
	}

	[Fact]
	public void Player_Anims_opens_the_anims_of_the_player() {
		World w = new World("111111");
		Assert.Contains("[Panel_MenuAnims] Player Anims | Cercle | Connect | Dance 1 | Dance 2 | Dance 3 | Double Flip | Lotus | Sleep | Transat | Turn\n",
			Play(w, "click Player Anims"));
		// With no robot linked, the anim is expected on Player itself.
		Assert.Contains("Player: parent -, active True, anim Dance 2,", Play(w, "click Dance 2"));
	}

	[Fact]
	public void Robot_On_brings_the_robot_and_its_anims_Robot_Off_takes_them_back() {
		World w = new World("111111");
		// While the robot exists, the anims list gains Jump and Wave, and anims play on
		// Robot(Clone), the name Instantiate gives the copy.
		string s = Play(w, "click Robot On", "click Robot Anims", "click Jump");
		Assert.Contains("| Robot Anims | Robot Off |", s);
		Assert.Contains("[Panel_MenuAnims] Robot Anims | Cercle | Connect | Dance 1 | Dance 2 | Dance 3 | Double Flip | Lotus | Jump | Sleep | Transat | Turn | Wave\n", s);
		Assert.Contains("Robot(Clone): parent -, active True, anim Jump,", s);
		// Robot Off destroys the copy and puts the player's menu back.
		s = Play(w, "click Robot Off");
		Assert.Contains("| Player Anims | Robot On |", s);
		Assert.Contains("[Panel_MenuAnims] Player Anims | Cercle | Connect | Dance 1 | Dance 2 | Dance 3 | Double Flip | Lotus | Sleep | Transat | Turn\n", s);
		Assert.DoesNotContain("Robot(Clone)", s);
		// With the anims switch off, the robot still comes and goes.
		w = new World("111111", "Menu_Anims_actif");
		Assert.Contains("| Robot Off |", Play(w, "click Robot On"));
		Assert.DoesNotContain("Robot(Clone)", Play(w, "click Robot Off"));
	}

	[Fact]
	public void Shuttle_On_brings_the_shuttle_Shuttle_Off_takes_it_away() {
		World w = new World("111111");
		// The shuttle copy appears two units from the player and is destroyed on the second click.
		Assert.Contains("Shuttle(Clone): parent -, active True,", Play(w, "click Shuttle On"));
		Assert.DoesNotContain("Shuttle(Clone)", Play(w, "click Shuttle Off"));
	}

	[Fact]
	public void Ray_Aura_Time_and_Home_do_their_work() {
		World w = new World("111111");
		// One Time click goes from Day to Night; a second goes back to Day through the modulo in
		// launch_time.
		string s = Play(w, "click Ray On", "click Aura On", "click Time");
		Assert.Contains("Ray: parent Player, active True,", s);
		Assert.Contains("Aura: parent Player, active True,", s);
		Assert.Contains("skybox Night", s);
		s = Play(w, "click Ray Off", "click Time", "click Home");
		Assert.Contains("Ray: parent Player, active False,", s);
		Assert.Contains("skybox Day", s);
		// Home moves the player from (10, 0, 10) to the origin; no animation is playing, so anim
		// prints empty.
		Assert.Contains("Player: parent -, active True, anim , at (0, 0, 0)", s);
	}

	[Fact]
	public void A_player_seated_on_a_chair_sits_and_shows_it() {
		World w = new World("111111");
		// Player Anims is clicked first; the test then expects exactly one request, and its msg is
		// sit.
		Assert.Contains("Player: parent RobotSeat, active True, anim sit,", Play(w, "click Player Anims", "click Robot On", "click RobotSeat"));
		Assert.Equal("sit", w.sfs.Sent.OfType<ExtensionRequest>().Single().Params.GetUtfString("msg"));
	}

	[Theory]
	[InlineData("RobotSeat", "click Robot On", "click RobotSeat")]
	[InlineData("ShuttleSeat", "click Shuttle On", "click ShuttleSeat")]
	[InlineData("Seat 1", "click GreatShuttle")]
	public void A_seat_seats_the_player_and_Seat_Off_frees_it(string seat, params string[] commands) {
		World w = new World("111111");
		string s = Play(w, commands);
		Assert.Contains("| Seat Off |", s);
		Assert.Contains("Player: parent " + seat + ",", s);
		s = Play(w, "click Seat Off");
		Assert.DoesNotContain("Seat Off", s);
		Assert.Contains("Player: parent -,", s);
	}

	[Theory]
	[InlineData("Robot")]
	[InlineData("Shuttle")]
	public void Taking_the_vessel_away_frees_the_seated_player(string vessel) {
		World w = new World("111111");
		string s = Play(w, "click " + vessel + " On", "click " + vessel + "Seat", "click " + vessel + " Off");
		Assert.Contains("Player: parent -, active True,", s);
		Assert.DoesNotContain("Seat Off", s);
	}

	[Fact]
	public void Centralize_lists_the_other_players_and_asks_to_bring_one() {
		World w = new World("111111");
		Assert.Contains("[Panel_MenuCentralize] \n", Play(w, "click Centralize"));
		// Centralize is closed first, so reopening it lists the newcomers: Bob in room 1 as user
		// 2, and Alice in room 2 as user 3.
		Play(w, "click Centralize", "join Bob 1", "join Alice 2");
		Assert.Contains("[Panel_MenuCentralize] Alice | Bob\n", Play(w, "click Centralize"));
		// The camera stops following while the list is open.
		Assert.False(Camera_follows());
		Play(w, "click Bob");
		ExtensionRequest r = (ExtensionRequest)w.sfs.Sent.Last();
		// The transfert request carries Bob's user id 2 and room 1 as strings.
		Assert.Equal(new[] { "2", "1" }, new[] { r.Params.GetUtfString("sfs_ID"), r.Params.GetUtfString("room_ID") });
		Assert.DoesNotContain("[Panel_MenuCentralize]", Play(w, "click Centralize"));
		Assert.True(Camera_follows());
	}

	[Fact]
	public void An_anim_played_is_sent_once() {
		World w = new World("111111");
		// Clicking Lotus twice still yields a single request, with command "an" and msg Lotus.
		Play(w, "click Player Anims", "click Lotus", "click Lotus");
		ExtensionRequest r = w.sfs.Sent.OfType<ExtensionRequest>().Single();
		Assert.Equal(new[] { "an", "Lotus" }, new[] { r.Command, r.Params.GetUtfString("msg") });
	}

	[Fact]
	public void The_other_player_plays_the_anim_it_receives() {
		// The send command delivers PlayAnimation Wave to other_player, whose animation then plays
		// Wave.
		Assert.Contains("other_player: parent -, active True, anim Wave,", Play(new World("111111"), "send other_player PlayAnimation Wave"));
	}
}

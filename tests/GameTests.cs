// One test for each thing the game does, then the rules it rests on, played through the example's levels and commands.
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	const string Fresh = "level 1 | player0 (0.0, 0.5, 0.0) | player1 (0.0, 0.5, 0.0) | '' | Turns : 0 |";

	// Runs the commands and returns the last state line.
	static string Play(params string[] commands) {
		string state = "";
		foreach (string command in commands)
			state = Host.Run(command);
		return state;
	}

	// Opens level 1 from the start screen, waits until keys may queue an order, then runs the commands.
	static string Level(params string[] commands) {
		Host.Open();
		return Play(new[] { "submit", "wait 1" }.Concat(commands).ToArray());
	}

	static GameObject Player(int index) => GameObject.FindObjectOfType<InputManagment>().players[index];

	static bool Jumped(int player) => Player(player).GetComponent<Animator>().GetBool("Jump");

	[Theory]
	[InlineData("submit")]
	[InlineData("start")]
	public void StartScreenLoadsTheFirstLevel(string command) {
		Host.Open();
		Assert.StartsWith(Fresh, Host.Run(command));
	}

	[Fact]
	public void ButtonsAndKeysQueueOrdersAndOnlyButtonsShowThem() {
		// Queued: forward (players[1]), backward (players[0]), action (players[1], on the bridge's switch),
		// backward (players[0], onto the elevator's switch), right key (players[1]), Space (players[0]).
		Assert.Contains(" | '>-<-*-<-' |", Level("forward", "backward", "action", "backward", "right", "wait 0.5", "space"));
		Assert.Contains("player1 (2.0, 0.5, 0.0) |", Play("play", "wait 7"));
		Assert.True(Jumped(1));
		Assert.True(Jumped(0));
	}

	[Fact]
	public void PlayAlternatesThePlayersPausesAfterEachPairAndCountsTurns() {
		Assert.Contains("player0 (-1.0, 0.5, 0.0) | player1 (1.0, 0.5, 0.0) | '>-<->-' | Turns : 0 |", Level("forward", "backward", "forward", "play", "wait 1"));
		Assert.Contains("player0 (-1.0, 0.5, 0.0) | player1 (2.0, 0.5, 0.0) | '' | Turns : 1 |", Play("wait 2"));
		// An empty queue still counts a turn.
		Assert.Contains("Turns : 2 |", Play("play"));
	}

	[Fact]
	public void StepTurnsThePlayerAndWalksOneUnit() {
		Level("forward", "backward", "play", "wait 0.1");
		Assert.True(Player(1).GetComponent<Animator>().GetBool("IsWalking"));
		Assert.Equal(90f, Player(1).transform.rotation.eulerAngles.y, 0.01f);
		Assert.Equal(270f, Player(0).transform.rotation.eulerAngles.y, 0.01f);
		Assert.Contains("player0 (-1.0, 0.5, 0.0) | player1 (1.0, 0.5, 0.0) |", Play("wait 1"));
		Assert.False(Player(1).GetComponent<Animator>().GetBool("IsWalking"));
	}

	[Fact]
	public void ActionOnASwitchJumpsAndSwitchesItAndElsewhereDoesNothing() {
		// players[1] steps onto the bridge's switch; players[0] acts where there is none.
		Level("forward", "action", "action", "play", "wait 3");
		Assert.True(Jumped(1));
		Assert.False(Jumped(0));
		Assert.True(GameObject.FindObjectOfType<BridgeTrigger>().isActivated);
	}

	[Fact]
	public void JumpIsIgnoredWhileWalkingButTheSwitchIsStillFlipped() {
		Level("forward", "play", "wait 1");
		PlayerMovement player = Player(1).GetComponent<PlayerMovement>();
		player.MoveForward();
		player.Action();
		Assert.False(Jumped(1));
		Assert.True(GameObject.FindObjectOfType<BridgeTrigger>().isActivated);
	}

	[Fact]
	public void BridgeTurnsWhenSwitchedOnAndBackWhenSwitchedOff() {
		Assert.Contains("bridge (0.0, 0.0, 0.0)", Level("forward", "action", "action", "play", "wait 2.5"));
		Assert.Contains("bridge (0.0, 90.0, 0.0)", Play("wait 8"));
		Assert.Contains("bridge (0.0, 0.0, 0.0)", Play("action", "play", "wait 11"));
	}

	[Fact]
	public void ElevatorCarriesThePlayerUpAndTheNextFlipSendsItBack() {
		string up = Level("backward", "action", "backward", "action", "action", "play", "wait 9");
		Assert.Contains("player1 (-2.0, 3.5, 0.0)", up);
		Assert.Contains("elevator (-2.0, 3.0, 0.0)", up);
		// players[0] steps onto the switch beside the elevator and flips it; then players[1], back down, flips it.
		Assert.Contains("player1 (-2.0, 0.5, 0.0) | '' | Turns : 2 | bridge (0.0, 0.0, 0.0) | elevator (-2.0, 0.0, 0.0)", Play("action", "backward", "action", "action", "play", "wait 7"));
		Assert.Contains("player1 (-2.0, 3.5, 0.0)", Play("action", "play", "wait 4"));
	}

	[Fact]
	public void DeathFloorReloadsTheLevel() {
		Assert.StartsWith(Fresh, Level("backward", "action", "backward", "action", "backward", "play", "wait 5"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void OnlyAnArmedTrapReloadsTheLevel(bool armed) {
		// players[1] rides the elevator up to the trap's floor, then steps into the trap.
		Level("backward", "action", "backward", "action", "action", "play", "wait 9");
		GameObject.FindObjectOfType<Trap>().isActivated = armed;
		string state = Play("backward", "play", "wait 1");
		Assert.Equal(armed, state.StartsWith(Fresh));
		Assert.Equal(armed, !state.Contains("player1 (-3.0, 3.5, 0.0)"));
	}

	[Fact]
	public void FinishLoadsTheNextLevelOnceBothPlayersArrive() {
		// A second game from the start screen counts its levels from the first again.
		for (int game = 0; game < 2; game++) {
			string one = Level("forward", "forward", "forward", "forward", "forward", "play", "wait 5");
			Assert.StartsWith("level 1 | player0 (2.0, 0.5, 0.0) | player1 away |", one);
			Assert.StartsWith("level 2 | player0 (0.0, 0.5, 0.0)", Play("action", "forward", "play", "wait 1"));
			Assert.Equal(2, GameStatus.currentLevel);
		}
	}

	[Fact]
	public void ResetReloadsTheLevelAndExitShowsTheStartScreen() {
		Assert.StartsWith(Fresh, Level("forward", "play", "wait 1", "reset"));
		Assert.Equal("level 0", Play("exit"));
	}

	[Fact]
	public void CameraLetterboxesAndPillarboxesToSixteenByNine() {
		Assert.EndsWith("camera x 0 y 0.125 w 1 h 0.75", Level("screen 1024 768"));
		Assert.EndsWith("camera x 0.125 y 0 w 0.75 h 1", Play("screen 2560 1080"));
	}

	[Fact]
	public void KeysQueueOneOrderPerWaittimeAndNothingQueuesWhileOrdersPlay() {
		// Held ten frames, right queues one order; Fire2 plays it.
		Assert.Contains(" | player0 (0.0, 0.5, 0.0) | player1 (1.0, 0.5, 0.0) |", Level(Enumerable.Repeat("right", 10).Concat(new[] { "fire2", "wait 1" }).ToArray()));
		// A key and a button during the pause after the first pair are not queued, so the next play moves no one.
		string state = Play("left", "wait 0.5", "left", "fire2", "wait 0.5", "right", "forward", "wait 2", "fire2", "wait 1");
		Assert.Contains(" | player0 (-1.0, 0.5, 0.0) | player1 (0.0, 0.5, 0.0) | '' | Turns : 3 |", state);
	}
}

/*
 * Drives one scripted session through the static EngineHost, whose scene, input queue, PlayerPrefs
 * and list of scenes asked for carry over from the menu to the level. Queued input takes effect
 * only on the following Step, so each press is followed by frames before its result is printed. It
 * returns 1 if the menu asks for any scene but the Arcade level and 0 if the frame budget runs out
 * first; otherwise it returns 0 or 1 by whether any exception was logged.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the main menu, plays it like a player to start an Arcade game,
/// builds the level the menu asks for and runs it, jumping now and then, until the runner dies or
/// the frame budget ends. It prints what the player would see.
/// </summary>
public static class Program
{
	/// <summary>
	/// At 30 frames a second, as Clock assumes, 30 * 120 = 3600 frames is two minutes of play.
	/// </summary>
	private const int FrameBudget = 30 * 120;

	public static int Main()
	{
		EngineHost.Reset();
		EngineHost.Echo = false;
		// Any value but NotReachable makes InternetCheck report a connection.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		Console.WriteLine("== Main menu ==");
		var menu = Scenes.BuildMainMenu();
		EngineHost.Step(2);
		Console.WriteLine("Buttons: " + Labels(menu.mainButtons));
		// The axis holds its value for one frame only, so this is a single step down the menu.
		EngineHost.PressAxis("Vertical", -1f);
		EngineHost.Step(2);
		Console.WriteLine("Down: highlighted " + menu.menu.botones[menu.menu.posActualBoton].GetComponent<Text>().text);
		EngineHost.PressButton("Jump");
		EngineHost.Step(2);
		Console.WriteLine("Jump: Arcade menu " + Labels(menu.arcadeButtons));
		EngineHost.PressButton("Jump");
		EngineHost.Step(2);
		ExecuteEvents.Execute(menu.easy.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
		Console.WriteLine("Stages: " + string.Join("  ", menu.stages.Select(b => b.name + (b.interactable ? "" : " (locked)"))));
		Console.WriteLine("Difficulty: " + string.Join("  ", new[] { menu.easy, menu.normal, menu.hard, menu.hell }
			.Select(b => b.GetComponent<Text>().text + (b.GetComponent<Text>().color == Color.yellow ? " (chosen)" : ""))));
		EngineHost.PressButton("Jump");
		int waited = 0;
		while (EngineHost.ScenesAsked.Count == 0 && waited++ < 300) EngineHost.Step();
		Console.WriteLine("Menu asks for scene: " + EngineHost.LastSceneAsked + " after " + waited + " frames");
		if (EngineHost.LastSceneAsked != "SuperHelmetsLevel_Arcade") return 1;

		EngineHost.LoadScene(EngineHost.LastSceneAsked);
		Console.WriteLine();
		Console.WriteLine("== " + Application.loadedLevelName + " ==");
		var level = Scenes.BuildArcadeLevel();
		var m = level.manager;
		var runner = level.runner;
		var contacts = new Contacts(runner.gameObject);
		EngineHost.Step();
		Console.WriteLine("Stage: " + m.StageTitle.text + ", difficulty " + m.dificultad + ", hero " + PlayerPrefs.GetString("PlayerEquiped")
			+ ", background " + level.parallax.fondo.sprite.name + ", music " + level.audio.musicSource.clip.name);

		int frame = 0;
		while (frame++ < FrameBudget && !m.finalScoreGO.activeSelf)
		{
			// A C press is queued on every 40th frame, about every 1.33 s, and only while the
			// runner is alive.
			if (frame % 40 == 0 && runner.AskIfIsAlive()) EngineHost.Press(KeyCode.C);
			// Check runs before Step, and SendMessage runs the handler at once, so the printed
			// lives and energy already include the contact.
			foreach (var tag in contacts.Check())
				Console.WriteLine(Clock(frame) + " touched " + tag + ": lives " + runner.vidaPlayer + ", energy " + runner.extraJumps + ", saved " + m.saved.text);
			EngineHost.Step();
			if (frame % 90 == 0)
				Console.WriteLine(Clock(frame) + " score " + m.puntuacion.text + "  lives " + runner.vidaPlayer + "  energy " + runner.extraJumps
					+ "  saved " + m.saved.text + "  speed " + runner.runningSpeed.ToString("0.00"));
		}
		EngineHost.Step(2);

		Console.WriteLine();
		if (!m.finalScoreGO.activeSelf)
		{
			Console.WriteLine("Frame budget ended with the runner alive: score " + m.puntuacion.text);
			return 0;
		}
		Console.WriteLine("== Game over ==");
		Console.WriteLine("Final score: " + m.finalScore.text + (m.newHiScore.activeSelf ? "  NEW HI SCORE" : ""));
		Console.WriteLine("Workers saved in total: " + PlayerPrefs.GetInt("Saved"));
		var board = level.leaderboard;
		Console.WriteLine(board.LeaderboardTitle.text);
		// A row whose name field the game made interactable is printed as the player's place.
		for (int i = 0; i < board.rankScores.Length; i++)
			Console.WriteLine(string.Format("{0,3}. {1,-10} {2,6}{3}", i + 1, board.rankNames[i].text, board.rankScores[i].text,
				board.rankNames[i].interactable ? "  <- your place" : ""));
		Console.WriteLine("Scenes asked: " + string.Join(", ", EngineHost.ScenesAsked));
		return EngineHost.Exceptions.Count == 0 ? 0 : 1;
	}

	private static string Labels(Button[] buttons)
	{
		return string.Join("  ", buttons.Select(b => b.GetComponent<Text>().text));
	}

	private static string Clock(int frame)
	{
		// Converts frames at 30 a second to seconds, e.g. frame 90 prints "[  3.0s]".
		return string.Format("[{0,5:0.0}s]", frame / 30f);
	}
}

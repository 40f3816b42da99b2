using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// One class: the engine stand-in's state is static, so these tests must not run side by side.
public class LauncherTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own folder.
	/// </summary>
	private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

	private GameObject scene;

	private LauncherMain launcher;

	// Writes a 3x2 Config.ini with the given EXE_PATH lines plus extra lines, then starts the
	// launcher as the engine does.
	private void Start(string[] exePaths, string extra = "")
	{
		string assets = Path.Combine(this.folder, "Data", "StreamingAssets");
		Directory.CreateDirectory(assets);
		File.WriteAllBytes(Path.Combine(assets, "on.png"), new byte[] { 1 });
		File.WriteAllBytes(Path.Combine(assets, "off.png"), new byte[] { 2 });
		// The header lines end in CRLF and the tile lines in LF, so both endings appear in one
		// file.
		string config = "SCREEN_WIDTH:900\r\nSCREEN_HEIGHT:400\r\nITEM_X_NUM:3\r\nITEM_Y_NUM:2\r\n" + extra;
		foreach (string exePath in exePaths)
		{
			config += "EXE_PATH:" + exePath + "\nACTIVE_IMAGE:on.png\nDEACTIVE_IMAGE:off.png\n";
		}
		File.WriteAllText(Path.Combine(assets, "Config.ini"), config);
		Application.dataPath = Path.Combine(this.folder, "Data");
		this.scene = new GameObject("Launcher");
		this.launcher = this.scene.AddComponent<LauncherMain>();
	}

	private void Frame(KeyCode key)
	{
		Input.keyDown = key;
		this.scene.SendMessage("Update");
		Input.keyDown = KeyCode.None;
	}

	private void Fire(int tile, EventTriggerType type)
	{
		foreach (EventTrigger.Entry entry in this.launcher.launchItems[tile].gameObject.GetComponent<EventTrigger>().triggers)
		{
			if (entry.eventID == type)
			{
				entry.callback.Invoke(new BaseEventData());
			}
		}
	}

	private int Highlighted()
	{
		return Array.FindIndex(this.launcher.launchItems, item => item.image.texture == item.activeImage);
	}

	[Fact]
	public void GridFollowsConfigAndIgnoresBadLines()
	{
		// One bad line has no colon and the other has two. The grid must still be 3 columns, since
		// 6 items are expected.
		this.Start(new[] { "a", "b", "c", "d", "e", "f" }, "ITEM_X_NUM 7\nITEM_X_NUM:7:7\n");
		Assert.Equal(6, this.launcher.launchItems.Length);
		Assert.Equal(900, Screen.width);
		Assert.Equal(400, Screen.height);
		RectTransform rect = this.launcher.launchItems[4].gameObject.GetComponent<RectTransform>();
		// Tile 4 is row 1, column 1. It spans x 1/3 to 2/3 and y 0 to 0.5, so the second row sits
		// at the bottom.
		Assert.Equal(new[] { 1f / 3, 0f, 2f / 3, 0.5f }, new[] { rect.anchorMin.x, rect.anchorMin.y, rect.anchorMax.x, rect.anchorMax.y });
		Assert.Equal(0, this.Highlighted());
		Assert.Same(this.launcher.launchItems[5].deactiveImage, this.launcher.launchItems[5].image.texture);
	}

	[Fact]
	public void KeysAndPointerMoveHighlightWithinRowsAndSkipNone()
	{
		this.Start(new[] { "a", "b", "c", "d", "NONE", "f" });
		this.Frame(KeyCode.RightArrow);
		this.Frame(KeyCode.Keypad6);
		Assert.Equal(2, this.Highlighted());
		this.Frame(KeyCode.RightArrow);
		Assert.Equal(2, this.Highlighted());
		this.Frame(KeyCode.DownArrow);
		Assert.Equal(5, this.Highlighted());
		this.Frame(KeyCode.LeftArrow);
		// Tile 4 is NONE, so Left from tile 5 leaves the highlight on tile 5.
		Assert.Equal(5, this.Highlighted());
		this.Fire(3, EventTriggerType.PointerEnter);
		Assert.Equal(3, this.Highlighted());
		this.Frame(KeyCode.LeftArrow);
		Assert.Equal(3, this.Highlighted());
		this.Frame(KeyCode.UpArrow);
		Assert.Equal(0, this.Highlighted());
	}

	[Fact]
	[System.Runtime.Versioning.UnsupportedOSPlatform("windows")]
	public void LaunchRunsAnExistingProgramAndQuits()
	{
		this.Start(new[] { "run.sh", "missing.sh", "c", "d", "e", "f" });
		string script = Path.Combine(this.folder, "run.sh");
		string ran = Path.Combine(this.folder, "ran");
		File.WriteAllText(script, "#!/bin/sh\necho ran > '" + ran + "'\n");
		// The shell needs the execute bit to run the script directly.
		File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
		int quits = 0;
		Action onQuit = () => quits++;
		Application.quitting += onQuit;
		try
		{
			this.Fire(1, EventTriggerType.PointerClick);
			Assert.Equal(0, quits);
			this.Frame(KeyCode.Return);
			Assert.Equal(1, quits);
			// Waits up to 100 × 100 ms for the separately running process to write its file.
			for (int i = 0; i < 100 && !File.Exists(ran); i++)
			{
				Thread.Sleep(100);
			}
			Assert.True(File.Exists(ran));
		}
		finally
		{
			// quitting is static, so the handler is removed to keep it from counting in later
			// tests.
			Application.quitting -= onQuit;
		}
	}
}

/*
 * Reads Config.ini from StreamingAssets, builds a grid of LaunchItem tiles and keeps one selected
 * index, selectNo. Hovering, or the arrow and keypad keys, moves the selection. Clicking, Enter or
 * Z starts that tile's executable and quits. Update relies on the grid sizes that Awake sets.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class LauncherMain : MonoBehaviour
{
	[SerializeField]
	private int itemXNum;

	[SerializeField]
	private int itemYNum;

	[SerializeField]
	private int itemNum;

	public LaunchItem[] launchItems;

	public string[] exePath;

	[SerializeField]
	private int selectNo;

	private void Awake()
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		string path = Application.streamingAssetsPath + "/Config.ini";
		string[] lines = File.ReadAllText(path).Split(new string[]
		{
			"\r",
			"\n"
		}, StringSplitOptions.RemoveEmptyEntries);
		foreach (string line in lines)
		{
			// Each line is split on ':' with empty pieces removed, and only lines giving exactly
			// two pieces are kept. A value containing ':' is therefore dropped, and no whitespace
			// is trimmed.
			string[] keyValue = line.Split(new string[]
			{
				":"
			}, StringSplitOptions.RemoveEmptyEntries);
			if (keyValue.Length == 2)
			{
				// Repeated keys are joined with commas, so EXE_PATH:a.exe followed by
				// EXE_PATH:b.exe becomes "a.exe,b.exe". The later splits turn that into per-tile
				// arrays.
				if (dictionary.ContainsKey(keyValue[0]))
				{
					dictionary[keyValue[0]] = dictionary[keyValue[0]] + "," + keyValue[1];
				}
				else
				{
					dictionary.Add(keyValue[0], keyValue[1]);
				}
			}
		}
		// A missing key throws KeyNotFoundException, and a non-numeric value throws
		// FormatException.
		Screen.SetResolution(int.Parse(dictionary["SCREEN_WIDTH"]), int.Parse(dictionary["SCREEN_HEIGHT"]), false);
		this.itemXNum = int.Parse(dictionary["ITEM_X_NUM"]);
		this.itemYNum = int.Parse(dictionary["ITEM_Y_NUM"]);
		this.itemNum = this.itemXNum * this.itemYNum;
		this.launchItems = new LaunchItem[this.itemNum];
		this.exePath = dictionary["EXE_PATH"].Split(new string[]
		{
			","
		}, StringSplitOptions.RemoveEmptyEntries);
		string[] activeImages = dictionary["ACTIVE_IMAGE"].Split(new string[]
		{
			","
		}, StringSplitOptions.RemoveEmptyEntries);
		string[] deactiveImages = dictionary["DEACTIVE_IMAGE"].Split(new string[]
		{
			","
		}, StringSplitOptions.RemoveEmptyEntries);
		for (int j = 0; j < this.itemNum; j++)
		{
			GameObject itemObject = new GameObject("Item" + (j + 1));
			itemObject.transform.SetParent(this.transform);
			RectTransform rectTransform = itemObject.AddComponent<RectTransform>();
			// Tile j sits in column j % X and row j / X, counted from the top. With X=3, Y=2 and
			// j=4, the anchors span (0.333, 0) to (0.667, 0.5).
			rectTransform.anchorMin = new Vector2(1f / this.itemXNum * (j % this.itemXNum), 1f - 1f / this.itemYNum * (j / this.itemXNum + 1));
			rectTransform.anchorMax = new Vector2(1f / this.itemXNum * (j % this.itemXNum + 1), 1f - 1f / this.itemYNum * (j / this.itemXNum));
			// A zero offset and size make the tile fill its anchor cell exactly.
			rectTransform.anchoredPosition = Vector2.zero;
			rectTransform.sizeDelta = Vector2.zero;
			this.launchItems[j] = itemObject.AddComponent<LaunchItem>();
			// The image lists need at least itemNum entries, or indexing throws.
			this.launchItems[j].SetImage(Screen.width / this.itemXNum, Screen.height / this.itemYNum, activeImages[j], deactiveImages[j]);
			// Copying j gives each listener its own index instead of the shared loop variable.
			int no = j;
			EventTrigger eventTrigger = itemObject.AddComponent<EventTrigger>();
			eventTrigger.triggers = new List<EventTrigger.Entry>();
			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerEnter;
			entry.callback.AddListener(delegate(BaseEventData data)
			{
				this.SetSelect(no);
			});
			eventTrigger.triggers.Add(entry);
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerClick;
			entry.callback.AddListener(delegate(BaseEventData data)
			{
				this.Exec(no);
			});
			eventTrigger.triggers.Add(entry);
		}
		// If exePath[0] is "NONE", no tile starts highlighted.
		this.SetSelect(0);
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.Keypad4))
		{
			// Moving left requires the column to shrink. From the first column, (s-1)%X wraps to
			// X-1, which blocks the move, and the >= 0 test covers index 0, where C# gives -1.
			if (this.selectNo % this.itemXNum > (this.selectNo - 1) % this.itemXNum && this.selectNo - 1 >= 0)
			{
				this.SetSelect(this.selectNo - 1);
			}
		}
		else if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Keypad6))
		{
			// From the last column, (s+1)%X wraps to 0, which blocks the move.
			if (this.selectNo % this.itemXNum < (this.selectNo + 1) % this.itemXNum && this.selectNo + 1 < this.itemNum)
			{
				this.SetSelect(this.selectNo + 1);
			}
		}
		else if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.Keypad8))
		{
			if (this.selectNo / this.itemXNum > (this.selectNo - this.itemXNum) / this.itemXNum && this.selectNo - this.itemXNum >= 0)
			{
				this.SetSelect(this.selectNo - this.itemXNum);
			}
		}
		else if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.Keypad2))
		{
			// The target must also exist, so a short last row blocks moving down.
			if (this.selectNo / this.itemXNum < (this.selectNo + this.itemXNum) / this.itemXNum && this.selectNo + this.itemXNum < this.itemNum)
			{
				this.SetSelect(this.selectNo + this.itemXNum);
			}
		}
		else if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Z))
		{
			this.Exec(this.selectNo);
		}
	}

	public void SetSelect(int index)
	{
		// Tiles marked "NONE" cannot be selected, and the previous selection stays.
		if (this.exePath[index] == "NONE")
		{
			return;
		}
		this.selectNo = index;
		for (int i = 0; i < this.itemNum; i++)
		{
			this.launchItems[i].SetSelect(i == index);
		}
	}

	public void Exec(int index)
	{
		// The path is resolved from the parent of the data folder. If the file is absent, only the
		// log line happens.
		string path = Application.dataPath + "/../" + this.exePath[index];
		Debug.Log(path);
		if (File.Exists(path))
		{
			Process.Start(path);
			Application.Quit();
		}
	}
}

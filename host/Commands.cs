using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Turns typed commands into what the player and the physics engine would do; one frame runs
/// after each command.
/// </summary>
public static class Commands
{
	public static string Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return "";
		}
		string reply = Do(words[0], words);
		if (reply == null)
		{
			return "unknown command: " + line;
		}
		if (words[0] != "wait")
		{
			Engine.Frame();
		}
		return reply;
	}

	static string Do(string command, string[] words)
	{
		float x, y;
		switch (words.Length == 2 ? command : words.Length == 3 ? command + " " + words[1] : "")
		{
			case "click":
				return Click(words[1]);
			case "touch left":
			case "touch right":
				return Touch(words[1] == "left" ? Scene.TouchLeft : Scene.TouchRight, words[2]);
			case "mouse 0":
			case "mouse 1":
				if (words[2] != "down" && words[2] != "up")
				{
					return null;
				}
				Input.QueueMouseButton(words[1] == "1" ? 1 : 0, words[2] == "down");
				return "";
			case "key":
				KeyCode key;
				if (!Enum.TryParse(words[1], out key))
				{
					return "unknown key: " + words[1];
				}
				Input.QueueKey(key);
				return "";
			case "hit":
				return Contact("OnCollisionEnter2D", words[1]);
			case "leave":
				return Contact("OnCollisionExit2D", words[1]);
			case "enter":
				return Contact("OnTriggerEnter2D", words[1]);
			case "stay":
				return Contact("OnTriggerStay2D", words[1]);
			case "wait":
				if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
				{
					return null;
				}
				Engine.Frames(x);
				return "";
		}
		if (command == "move" && words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
		{
			Scene.Pig.transform.position = new Vector3(x, y);
			return "";
		}
		return command == "show" && words.Length == 1 ? Show() : null;
	}

	// As the EventSystem does: a locked or hidden button does nothing.
	static string Click(string name)
	{
		Button found = null;
		foreach (Button button in Scene.Root.GetComponentsInChildren<Button>(true))
		{
			if (button.name == name && (found == null || button.isActiveAndEnabled))
			{
				found = button;
			}
		}
		if (found == null)
		{
			return "no button named " + name;
		}
		Engine.Guard(delegate () { found.OnPointerClick(new PointerEventData()); });
		return "";
	}

	static string Touch(EventTrigger area, string how)
	{
		if (how != "down" && how != "up")
		{
			return null;
		}
		if (area.isActiveAndEnabled)
		{
			Engine.Guard(delegate ()
			{
				if (how == "down")
				{
					area.OnPointerDown(new PointerEventData());
				}
				else
				{
					area.OnPointerUp(new PointerEventData());
				}
			});
		}
		return "";
	}

	// The physics engine's part: the pig meets the current level's object with that tag.
	static string Contact(string message, string tag)
	{
		GameObject level = GameManager.levelList == null ? null : GameManager.levelList[GameManager.numLevelNow];
		if (!level || !level.activeInHierarchy)
		{
			return "no level is in play";
		}
		foreach (Transform t in level.GetComponentsInChildren<Transform>())
		{
			if (t.tag == tag)
			{
				if (Scene.Pig.activeInHierarchy)
				{
					Scene.Pig.SendMessage(message, message.StartsWith("OnCollision") ? (object)new Collision2D(t.gameObject) : t.GetComponent<Collider2D>());
				}
				return "";
			}
		}
		return "no " + tag + " in this level";
	}

	// The active objects as an indented tree, with what each shows.
	public static string Show()
	{
		StringBuilder screen = new StringBuilder();
		Print(Scene.Root, 0, screen);
		foreach (GameObject level in GameManager.levelList ?? new GameObject[0])
		{
			if (level)
			{
				Print(level, 0, screen);
			}
		}
		return screen.ToString().TrimEnd();
	}

	static void Print(GameObject g, int depth, StringBuilder screen)
	{
		if (!g.activeSelf)
		{
			return;
		}
		screen.Append(new string(' ', 2 * depth)).Append(g.name).Append(Describe(g)).AppendLine();
		for (int i = 0; i < g.transform.childCount; i++)
		{
			Print(g.transform.GetChild(i).gameObject, depth + 1, screen);
		}
	}

	static string Describe(GameObject g)
	{
		StringBuilder text = new StringBuilder();
		Text label = g.GetComponent<Text>();
		Image image = g.GetComponent<Image>();
		SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
		Button button = g.GetComponent<Button>();
		AudioSource audio = g.GetComponent<AudioSource>();
		LineRenderer line = g.GetComponent<LineRenderer>();
		Rigidbody2D body = g.GetComponent<Rigidbody2D>();
		if (label != null)
		{
			text.Append(" \"" + label.text + "\"");
		}
		if (image != null && image.sprite)
		{
			text.Append(" [" + image.sprite.name + "]");
		}
		if (image != null && image.color.a < 1)
		{
			text.Append(" alpha " + image.color.a.ToString("0.##", CultureInfo.InvariantCulture));
		}
		if (sprite != null && sprite.sprite)
		{
			text.Append(" [" + sprite.sprite.name + "]");
		}
		if (button != null)
		{
			text.Append(button.interactable ? " (button)" : " (locked)");
		}
		if (g.transform is RectTransform)
		{
			Vector3 local = g.transform.localPosition;
			if (local.x != 0 || local.y != 0)
			{
				text.Append(" at " + (Vector2)local);
			}
			float turn = g.transform.localRotation.eulerAngles.z;
			if (turn != 0)
			{
				text.Append(" turned " + turn.ToString("0.#", CultureInfo.InvariantCulture));
			}
		}
		else if (sprite != null || body != null || g.GetComponent<Camera>() != null || g.GetComponent<Collider2D>() != null)
		{
			text.Append(" at " + (Vector2)g.transform.position);
		}
		if (audio != null)
		{
			text.Append(" " + (audio.isPlaying ? "plays " : "stopped ") + (audio.clip ? audio.clip.name : "nothing"));
		}
		if (line != null)
		{
			text.Append(" rope " + (line.enabled ? "on" : "off") + ", joint " + (g.GetComponent<SpringJoint2D>().enabled ? "on" : "off"));
		}
		if (body != null && g.GetComponent<SwingController>() != null)
		{
			text.Append(" velocity " + body.velocity + (body.isKinematic ? " kinematic" : " dynamic"));
		}
		return text.ToString();
	}
}

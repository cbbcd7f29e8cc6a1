/*
 * Keeps a static log of timestamped messages and draws it in an on-screen panel. A checkbox opens
 * the panel, and its label also shows a frame rate. AddMessage stores each message, echoes it to
 * the Unity log and scrolls the view to the newest lines. OnGUI draws up to STRING_COUNT rows
 * starting at startNumber. Update averages the per-frame rate over updateInterval seconds and
 * publishes it in FPS.
 */
using System;
using UnityEngine;

[Serializable]
public class Console : MonoBehaviour
{
	private static int STRING_COUNT = 21;

	private static int STRING_WIDTH = 430;

	private static int STRING_HEIGHT = 13;

	private static UnityScript.Lang.Array consoleContent = new UnityScript.Lang.Array();

	private static bool openConsoleFlag;

	private static int startNumber;

	public float updateInterval;

	private static float accum;

	private static int frames;

	private static float timeleft;

	private static float FPS;

	public Console()
	{
		updateInterval = 0.5f;
	}

	public static void OpenConsole()
	{
		openConsoleFlag = true;
	}

	public static void CloseConsole()
	{
		openConsoleFlag = false;
	}

	public static void AddMessage(string msg)
	{
		string text = Time.fixedTime.ToString("0000.00");
		consoleContent.Add(text + " > " + msg);
		MonoBehaviour.print("CONSOLE(" + text + "): > " + msg);
		// This keeps the newest lines in view. For example, with 25 messages and 21 rows,
		// startNumber becomes 4, so entries 4 to 24 show; below 21 messages it stays 0.
		startNumber = Mathf.Max(0, consoleContent.length - STRING_COUNT);
	}

	public virtual void OnGUI()
	{
		openConsoleFlag = GUI.Toggle(new Rect(10, 3, 150, 20), openConsoleFlag, " CONSOLE (FPS: " + FPS.ToString("##0.00") + ")");
		if (!openConsoleFlag)
		{
			return;
		}
		GUI.contentColor = new Color(0, 1, 0, 0.5f);
		// The loop stops at whichever comes first, 21 rows or the end of the log.
		for (int i = 0; i < STRING_COUNT && i + startNumber < consoleContent.length; i++)
		{
			string text = (string)consoleContent[i + startNumber];
			GUI.Label(new Rect(30, STRING_HEIGHT * i + 22, STRING_WIDTH, 20), text);
		}
		if (consoleContent.length > STRING_COUNT)
		{
			// The scrollbar appears only when there are more lines than rows, and its value
			// becomes the index of the first visible line.
			startNumber = (int)GUI.VerticalScrollbar(new Rect(10, 25, 20, STRING_COUNT * STRING_HEIGHT), startNumber, STRING_COUNT, 0, consoleContent.length);
		}
	}

	public virtual void Start()
	{
		timeleft = updateInterval;
	}

	public virtual void Update()
	{
		timeleft -= Time.deltaTime;
		// Each frame adds its instantaneous rate; FPS is the mean over the frames in the interval.
		// For example, three frames of 0.02 s at timeScale 1 add 50 each, giving 50.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		// This runs once timeleft reaches zero or below; the counters restart for the next
		// interval.
		if (!(timeleft > 0))
		{
			FPS = accum / frames;
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}

	public virtual void Main()
	{
	}
}

/*
 * Detects clicks on a GUI element once per frame. The first IsClick call in a frame hit-tests the
 * mouse press against the element and caches the answer. Later calls in the same frame return the
 * cached answer, and LateUpdate clears it for the next frame. A static list of all instances is
 * gathered once, by whichever instance updates first.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIClickClass : MonoBehaviour
{
	private bool clickFlag;

	private bool clickChecked;

	private int lastFingerId;

	private static GUIClickClass[] allGUIClicks;

	private static bool enumeratedGUIClicks;

	private bool resetFingerIdFlag;

	[HideInInspector]
	public GUIElement gui;

	public GUIClickClass()
	{
		// The value -1 means no finger is recorded; ResetFinger restores it.
		lastFingerId = -1;
	}

	public virtual void Start()
	{
		// If gui was not assigned, the element's own GUIElement component is used.
		if (!gui)
		{
			gui = (GUIElement)GetComponent(typeof(GUIElement));
		}
	}

	public virtual void Update()
	{
		// The flag is static and shared by all instances, so only the first Update run searches;
		// instances created later are not added to the list.
		if (!enumeratedGUIClicks)
		{
			allGUIClicks = (GUIClickClass[])UnityEngine.Object.FindObjectsOfType(typeof(GUIClickClass));
			enumeratedGUIClicks = true;
		}
	}

	public virtual void ResetFinger()
	{
		lastFingerId = -1;
		resetFingerIdFlag = false;
		clickChecked = false;
	}

	public virtual void LateUpdate()
	{
		// Clearing both flags here makes the next frame's first IsClick evaluate again.
		clickFlag = false;
		clickChecked = false;
		if (resetFingerIdFlag)
		{
			ResetFinger();
		}
	}

	public virtual bool IsClick()
	{
		// An inactive object never reports a click and leaves nothing cached.
		if (!gameObject.active)
		{
			clickChecked = false;
			return false;
		}
		if (!clickChecked)
		{
			if (Input.GetMouseButtonDown(0))
			{
				clickFlag = gui.HitTest(Input.mousePosition);
				// This asks LateUpdate to call ResetFinger at the end of the press frame.
				resetFingerIdFlag = true;
				clickChecked = true;
				return clickFlag;
			}
			clickFlag = false;
			clickChecked = true;
		}
		return clickFlag;
	}

	public virtual int GetLastFingerId()
	{
		return lastFingerId;
	}

	public virtual void OnMouseDown()
	{
	}

	public virtual void Main()
	{
	}
}

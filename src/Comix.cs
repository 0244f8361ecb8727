using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a comix page by page in predefined interval,
/// Setup:
/// - Add Comix script to empty GameObject
/// - Put any NGUI element with all comix as a child of Comix serialized object
/// - Put any NGUI element (NGUI button for example) with each comix as child of Comix Pages param of Comix script
/// - Set time of displaying each page and what is the active comix by index
/// </summary>
public class Comix : MonoBehaviour
{
	private int _ActivePageIndex = -1;
	private GameObject _ActivePage;

	public List<GameObject> Pages = new List<GameObject>();
	[Tooltip("Will switch pages while true")]
	public bool Play = true;
	[Tooltip("How long each page will be shown")]
	public float PageShowTime = 2;
	private float LeftPageShowTime;

	public int ActivePageIndex
	{
		get
		{
			// Reports -1 until a page has been shown.
			if (ActivePage != null)
				return this._ActivePageIndex;

			return -1;
		}
		set
		{
			// Out-of-range values wrap around: Pages.Count moves to page 0, and -1 moves to the
			// last page.
			if (value >= Pages.Count)
				value = 0;

			if (value < 0)
				value = Pages.Count - 1;

			// don't want to run any stuff if index is the same
			if (value != this._ActivePageIndex)
			{
				// it can be null on initiation or after destroying animation for example
				if (_ActivePage != null)
					NGUITools.SetActive(_ActivePage, false);

				_ActivePage = Pages[value];
				NGUITools.SetActive(_ActivePage, true);
				this._ActivePageIndex = value;
				
			}
		}
	}

	public GameObject ActivePage
	{
		get
		{
			return _ActivePage;
		}
	}

	void Start()
	{
		ActivePageIndex = 0;
		LeftPageShowTime = PageShowTime;
	}

	void FixedUpdate()
	{
		if (!Play)
			return;

		LeftPageShowTime -= Time.fixedDeltaTime;
		if(LeftPageShowTime <=0)
		{
			// Incrementing past the last page wraps back to the first through the setter, so the
			// pages loop.
			ActivePageIndex++;
			// The timer resets to the full time and does not carry the overshoot, so with
			// PageShowTime 2 each page shows at least 2 seconds.
			LeftPageShowTime = PageShowTime;
		}
	}
}

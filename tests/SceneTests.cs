/*
 * Tests of scene behaviours that are driven by PlayerLoop.Frame and PlayerLoop.Run(seconds), of
 * the reflective Cloner, and of the GravityDirection helpers. The scene tests build their objects
 * by hand, advance game time, and then read the transforms, active flags and callbacks. The Cloner
 * tests use small nested helper classes to tell which parts of a copy are new objects and which
 * are shared, and how a failing Clone is handled. The gravity theories check every direction
 * against worked offsets, cell indices and the priority ranking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
	[Fact]
	public void RotateTurnsAHundredDegreesASecondAboutY()
	{
		GameObject candy = new GameObject("Candy");
		candy.AddComponent<Rotate>();
		// One frame first lets Rotate start, so the measured turn covers only the second that
		// follows.
		PlayerLoop.Frame();
		float start = candy.transform.eulerAngles.y;
		PlayerLoop.Run(1);
		Assert.Equal(start + 100, candy.transform.eulerAngles.y, 0.01f);
	}

	/// <summary>
	/// The main camera sits at z = -10 under the MainCamera tag, and the GUI camera has
	/// orthographic size 1 and a GuiBase. The label is then made to follow the given target.
	/// </summary>
	FollowWorldTarget Follower(GameObject target)
	{
		GameObject main = new GameObject("Main Camera");
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		main.transform.position = new Vector3(0, 0, -10);
		GameObject gui = new GameObject("GUI Camera");
		gui.AddComponent<Camera>().orthographicSize = 1;
		gui.AddComponent<GuiBase>();
		FollowWorldTarget follower = new GameObject("Label").AddComponent<FollowWorldTarget>();
		follower.target = target.transform;
		return follower;
	}

	[Fact]
	public void FollowWorldTargetPlacesTheLabelWhereTheTargetAppears()
	{
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(2, 1, 0);
		FollowWorldTarget follower = Follower(target);
		PlayerLoop.Frame();
		// 768 pixels show 10 units through the main camera and 2 through the GUI camera.
		Assert.Equal(0.4f, follower.transform.position.x, 0.001f);
		// The same 2 to 10 ratio maps the target's y of 1 to 0.2.
		Assert.Equal(0.2f, follower.transform.position.y, 0.001f);
	}

	[Fact]
	public void FollowWorldTargetHidesWhileTheTargetIsInactiveAndShowsWhenItReturns()
	{
		GameObject target = new GameObject("Target");
		FollowWorldTarget follower = Follower(target);
		GameObject text = new GameObject("Text");
		text.transform.parent = follower.transform;
		// The label hides by deactivating its child; the child's activeSelf records this, and the
		// label's own position is still read below.
		target.SetActive(false);
		PlayerLoop.Frame();
		Assert.False(text.activeSelf);
		target.SetActive(true);
		target.transform.position = new Vector3(-2, 0, 0);
		PlayerLoop.Frame();
		Assert.True(text.activeSelf);
		// The target moved to x = -2, and the same ratio puts the label at -0.4.
		Assert.Equal(-0.4f, follower.transform.position.x, 0.001f);
	}

	[Fact]
	public void CandyEffectCallsBackAndIsDestroyedAfterTheParticleDuration()
	{
		GameObject effect = new GameObject("Effect");
		// With a duration of 1 second, the callback and the destruction are still pending at 0.9 s
		// and both have happened by 1.1 s.
		effect.AddComponent<ParticleSystem>().duration = 1;
		bool called = false;
		effect.AddComponent<CandyEffect>().ManualStart(() => called = true);
		PlayerLoop.Run(0.9);
		Assert.False(called);
		// Unity compares a destroyed object equal to null, so these null checks tell whether the
		// effect has been destroyed.
		Assert.True(effect != null);
		PlayerLoop.Run(0.2);
		Assert.True(called);
		Assert.True(effect == null);
	}

	/// <summary>
	/// Builds a Comix with three pages, all inactive at first, and fills the caller's list with
	/// them so the test can check each page's state.
	/// </summary>
	static Comix MakeComix(List<GameObject> pages)
	{
		Comix comix = new GameObject("Comix").AddComponent<Comix>();
		for (int i = 0; i < 3; i++)
		{
			pages.Add(new GameObject("Page" + i));
			pages[i].SetActive(false);
		}
		comix.Pages.AddRange(pages);
		return comix;
	}

	static void AssertShown(List<GameObject> pages, int index)
	{
		// Passes only when the page at the given index is active and both other pages are
		// inactive.
		Assert.Equal(Enumerable.Range(0, 3).Select(i => i == index), pages.Select(page => page.activeSelf));
	}

	[Fact]
	public void ComixShowsEachPageInTurnAndStopsWhenNotPlaying()
	{
		List<GameObject> pages = new List<GameObject>();
		Comix comix = MakeComix(pages);
		// Page 0 is shown within the first second and each later page after 2 more seconds, so
		// after 7 seconds the display has wrapped back to page 0. Once Play is false, 5 more
		// seconds change nothing.
		PlayerLoop.Run(1);
		AssertShown(pages, 0);
		PlayerLoop.Run(2);
		AssertShown(pages, 1);
		PlayerLoop.Run(2);
		AssertShown(pages, 2);
		PlayerLoop.Run(2);
		AssertShown(pages, 0);
		comix.Play = false;
		PlayerLoop.Run(5);
		AssertShown(pages, 0);
	}

	[Fact]
	public void ComixPageIndexWrapsAroundBothWays()
	{
		List<GameObject> pages = new List<GameObject>();
		Comix comix = MakeComix(pages);
		// -1 means no page is shown yet. Setting the index wraps both ways: -1 shows the last
		// page, 2, and 3 shows page 0.
		Assert.Equal(-1, comix.ActivePageIndex);
		comix.ActivePageIndex = -1;
		AssertShown(pages, 2);
		comix.ActivePageIndex = 3;
		AssertShown(pages, 0);
	}

	[Fact]
	public void ReporterGuiDrawsTheLogMessagesReceivedSoFar()
	{
		GameObject reporter = new GameObject("Reporter");
		reporter.AddComponent<Reporter>();
		reporter.AddComponent<ReporterGUI>();
		Debug.Log("first message");
		Debug.LogError("second message");
		// The frame lets ReporterGUI draw every message logged so far as a label, in the order the
		// messages were logged.
		PlayerLoop.Frame();
		Assert.Equal(2, GUILayout.labels.Count);
		Assert.Contains("first message", GUILayout.labels[0]);
		Assert.Contains("second message", GUILayout.labels[1]);
	}

	/// <summary>
	/// Item and DerivedItem have no Clone method, so they show how Cloner copies plain objects and
	/// whether it keeps an object's runtime type.
	/// </summary>
	class Item { public int value; }

	class DerivedItem : Item { public int extra; }

	/// <summary>
	/// Copyable and Failing give Cloner a Clone method to call, one that succeeds and one that
	/// throws.
	/// </summary>
	class Copyable
	{
		public Copyable Clone() { return new Copyable(); }
	}

	class Failing
	{
		public Failing Clone() { throw new InvalidOperationException(); }
	}

	class Holder
	{
		public Item nested;
		public Item derived;
		public List<Item> list;
		public Dictionary<Item, Item> map;
		public HashSet<Item> set;
		public int number;
	}

	class Collections
	{
		public List<Copyable> list;
		public Dictionary<Copyable, Copyable> map;
		public Failing field;
	}

	class FailingList
	{
		public List<Failing> list;
	}

	[Fact]
	public void ClonerCopiesNestedObjectsAndListsAndSharesSetElementsAndDictionaryKeys()
	{
		Item key = new Item(), value = new Item(), element = new Item(), listed = new Item();
		Holder source = new Holder();
		source.nested = new Item { value = 5 };
		source.list = new List<Item> { listed };
		source.map = new Dictionary<Item, Item> { { key, value } };
		source.set = new HashSet<Item> { element };
		source.number = 7;
		source.derived = new DerivedItem { extra = 3 };
		// Object fields become new objects of their runtime type, here a DerivedItem that keeps
		// its extra field. The list, dictionary and set become new collections, but Item elements
		// and keys, which lack Clone, are shared with the source.
		Holder copy = Cloner.Clone(source);
		Assert.Equal(3, ((DerivedItem)copy.derived).extra);
		Assert.NotSame(source.nested, copy.nested);
		Assert.Equal(5, copy.nested.value);
		Assert.NotSame(source.list, copy.list);
		Assert.Same(listed, copy.list.Single());
		Assert.NotSame(source.map, copy.map);
		Assert.Same(value, copy.map[key]);
		Assert.NotSame(source.set, copy.set);
		Assert.Same(element, copy.set.Single());
		Assert.Equal(7, copy.number);
	}

	[Fact]
	public void ClonerClonesCollectionItemsThatCanCloneAndRethrowsTheirFailures()
	{
		Copyable key = new Copyable(), value = new Copyable(), listed = new Copyable();
		Collections source = new Collections();
		source.list = new List<Copyable> { listed };
		source.map = new Dictionary<Copyable, Copyable> { { key, value } };
		source.field = new Failing();
		// Collection elements that have a Clone method are cloned. The dictionary key stays the
		// same object, since copy.map[key] finds it by reference.
		Collections copy = Cloner.Clone(source);
		Assert.NotSame(listed, copy.list.Single());
		Assert.NotSame(value, copy.map[key]);
		// A failing Clone of a field is logged and leaves null; in a collection it is thrown.
		Assert.Null(copy.field);
		FailingList failing = new FailingList();
		failing.list = new List<Failing> { new Failing() };
		// A Clone that throws inside a list makes the whole Cloner.Clone call throw.
		Assert.ThrowsAny<Exception>(() => Cloner.Clone(failing));
	}

	[Theory]
	[InlineData(GravityDirection.Down, 0, 1)]
	[InlineData(GravityDirection.Up, 0, -1)]
	[InlineData(GravityDirection.Left, -1, 0)]
	[InlineData(GravityDirection.Right, 1, 0)]
	public void GetOffsetIsOneFallingStep(GravityDirection dir, int dx, int dy)
	{
		int x, y;
		// Down is (0, +1), so grid y grows downward, and each offset is a single step.
		dir.GetOffset(out x, out y);
		Assert.Equal(new[] { dx, dy }, new[] { x, y });
	}

	[Theory]
	[InlineData(GravityDirection.Down, 1, 0)]
	[InlineData(GravityDirection.Up, 1, 4)]
	[InlineData(GravityDirection.Right, 0, 1)]
	[InlineData(GravityDirection.Left, 3, 1)]
	public void TransposeIndecesMapsAcrossAndAlongTheFallToCells(GravityDirection dir, int x, int y)
	{
		int cellX, cellY;
		// The arguments are a column across the fall (1) and a row along it (0) in a 4-wide,
		// 5-high grid. For Up the row flips to 5-1-0 = 4, and for Left the column becomes 4-1-0 =
		// 3.
		dir.TransposeIndeces(1, 0, 4, 5, out cellX, out cellY);
		Assert.Equal(new[] { x, y }, new[] { cellX, cellY });
	}

	[Theory]
	[InlineData(GravityDirection.Down, 1, 1, -1, 1)]
	[InlineData(GravityDirection.Up, 1, -1, -1, -1)]
	[InlineData(GravityDirection.Left, -1, 1, -1, -1)]
	[InlineData(GravityDirection.Right, 1, 1, 1, -1)]
	public void DiagonalFallStepsKeepTheFallAndGoOneAcross(GravityDirection dir, int dx1, int dy1, int dx2, int dy2)
	{
		int x1, y1, x2, y2, dx, dy;
		dir.GetDiagonalFallOffset(out x1, out y1, out x2, out y2);
		Assert.Equal(new[] { dx1, dy1, dx2, dy2 }, new[] { x1, y1, x2, y2 });
		// The second diagonal step passes FitsDiagonalFall, but the straight fall step doesn't.
		Assert.True(dir.FitsDiagonalFall(dx2, dy2));
		dir.GetOffset(out dx, out dy);
		Assert.False(dir.FitsDiagonalFall(dx, dy));
	}

	[Theory]
	[InlineData(GravityDirection.Up, GravityDirection.Down, true, 3)]
	[InlineData(GravityDirection.Down, GravityDirection.Up, true, 2)]
	[InlineData(GravityDirection.Right, GravityDirection.Left, false, 1)]
	[InlineData(GravityDirection.Left, GravityDirection.Right, false, 0)]
	public void PriorityAndOppositesFollowTheRanking(GravityDirection dir, GravityDirection opposite, bool vertical, int outranked)
	{
		GravityDirection[] all = (GravityDirection[])Enum.GetValues(typeof(GravityDirection));
		// The ranking is Up, Down, Right, Left: each direction outranks those after it. Each
		// direction has exactly one opposite, and only Up and Down count as vertical.
		Assert.Equal(outranked, all.Count(other => dir.HasPriorityOver(other)));
		Assert.Equal(new[] { opposite }, all.Where(other => dir.IsOpposite(other)));
		Assert.Equal(vertical, dir.Vertical());
	}
}

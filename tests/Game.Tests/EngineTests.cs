using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EngineTests
{
	public EngineTests() { Engine.Reset(); }

	static readonly List<string> Calls = new List<string>();

	class Part : MonoBehaviour
	{
		public Transform inner;
		public GameObject outer;
		public List<Transform> list = new List<Transform>();
		public int value;
		public Part other;
		void Awake() { Calls.Add(name + ".Awake " + value); }
		void Start() { Calls.Add(name + ".Start " + (other != null ? other.value : -1)); }
		void Update() { Calls.Add(name + ".Update"); }
		void OnLevelWasLoaded(int level) { Calls.Add(name + ".Loaded " + level); }
		void OnDestroy() { Calls.Add(name + ".OnDestroy"); }
	}

	class Waiter : MonoBehaviour
	{
		public bool done;
		public IEnumerator Run() { yield return new WaitForSeconds(1f); done = true; }
	}

	[Fact]
	public void DestroyedObjectComparesEqualToNullAfterTheFrame()
	{
		var go = new GameObject("a");
		Part part = go.AddComponent<Part>();
		Object.Destroy(go);
		Assert.True(go != null && part);
		Engine.Frame();
		Assert.True(go == null && part == null && !part && !ReferenceEquals(go, null));
		Assert.Contains("a.OnDestroy", Calls);
		Assert.Null(GameObject.Find("a"));
	}

	[Fact]
	public void InstantiateRemapsReferencesInsideTheCopy()
	{
		Calls.Clear();
		var outside = new GameObject("outside");
		var prefab = new GameObject("prefab");
		prefab.SetActive(false);
		var child = new GameObject("child");
		child.transform.parent = prefab.transform;
		Part part = prefab.AddComponent<Part>();
		part.inner = child.transform;
		part.outer = outside;
		part.list.Add(child.transform);
		part.value = 7;

		var copy = (GameObject)Object.Instantiate(prefab, new Vector3(1f, 2f, 0f), Quaternion.identity);
		Part p = copy.GetComponent<Part>();
		Transform copiedChild = copy.transform.Find("child");
		Assert.True(copy.activeSelf && copiedChild != null && copiedChild != child.transform);
		Assert.Same(copiedChild, p.inner);
		Assert.Same(copiedChild, p.list[0]);
		Assert.NotSame(part.list, p.list);
		Assert.Same(outside, p.outer);
		Assert.Equal(new[] { "prefab(Clone).Awake 7" }, Calls);
		Assert.Equal(new Vector3(1f, 2f, 0f), copiedChild.position);
	}

	[Fact]
	public void WaitForSecondsRunsOnScaledTime()
	{
		Waiter w = new GameObject("w").AddComponent<Waiter>();
		w.StartCoroutine(w.Run());
		Time.timeScale = 0f;
		Engine.RunSeconds(2f);
		Assert.False(w.done);
		Time.timeScale = 1f;
		Engine.RunSeconds(1.1f);
		Assert.True(w.done);
	}

	[Fact]
	public void SceneObjectsAwakeWithTheirFieldsThenStartBeforeTheFirstUpdate()
	{
		Calls.Clear();
		Engine.RegisterScene("S", () =>
		{
			Part a = new GameObject("A").AddComponent<Part>();
			Part b = new GameObject("B").AddComponent<Part>();
			a.other = b;
			a.value = 1;
			b.value = 2;
		});
		Application.LoadLevel("S");
		Engine.Frame();
		string loaded = " " + Application.loadedLevel;
		Assert.Equal(new[] { "A.Awake 1", "B.Awake 2", "A.Loaded" + loaded, "B.Loaded" + loaded, "A.Start 2", "B.Start -1", "A.Update", "B.Update" }, Calls);
	}

	[Fact]
	public void LevelLoadDestroysWhatIsNotKept()
	{
		Engine.RegisterScene("Next", () => new GameObject("fresh"));
		var kept = new GameObject("kept");
		Object.DontDestroyOnLoad(kept);
		var dropped = new GameObject("dropped");
		AsyncOperation op = Application.LoadLevelAsync("Next");
		Engine.Frame();
		Assert.True(!op.isDone && op.progress > 0f && dropped != null);
		Engine.RunFrames(3);
		Assert.True(op.isDone && dropped == null && kept != null && GameObject.Find("fresh") != null);
		Assert.Equal("Next", Application.loadedLevelName);
	}
}

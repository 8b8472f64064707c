/*
 * Tests for building and editing. Each test wires one script onto objects from the Scene helpers,
 * drives it with clicks, button presses, direct calls or runs of frames, and then checks what was
 * spawned, removed or changed. Spawned copies are told apart from their prefabs by tag through
 * FindWithTag.
 */
using UnityEngine;
using Xunit;

// Building and editing the world.
public class BuildingTests : Scene
{
	/// <summary>
	/// Makes a kinematic block with the given tag and registers it through Engine.Prefab, so its
	/// copies can be found by that tag.
	/// </summary>
	static Rigidbody Prefab(string tag)
	{
		GameObject prefab = Block(V(0, 0, 0), tag);
		prefab.rigidbody.isKinematic = true;
		Engine.Prefab(prefab);
		return prefab.rigidbody;
	}

	[Fact]
	public void CreatorPrefabSpawnsAStartedCopyOnClickAndPlaysItsSound()
	{
		CreatorPrefab creator = Thing("Creator", V(0, 0, 0)).AddComponent<CreatorPrefab>();
		creator.transform.rotation = Quaternion.Euler(0, 90, 0);
		creator.gameObject.AddComponent<AudioSource>();
		creator.prefab = Prefab("Spawned");
		// Destroy travels into the copy. After 80 frames the copy is gone, while the prefab is
		// still asserted to exist.
		creator.prefab.gameObject.AddComponent<Destroy>();
		creator.instatePos = Thing("Spot", V(2, 3, 4)).transform;
		Engine.Click(creator.gameObject);
		Engine.Frame();
		GameObject copy = GameObject.FindWithTag("Spawned");
		Assert.Equal("Block(Clone)", copy.name);
		Near(V(2, 3, 4), copy.transform.position);
		// The spot and the prefab are both unrotated, so the 90-degree yaw checked here can only
		// come from the creator's rotation.
		Near(V(0, 90, 0), copy.transform.eulerAngles);
		Assert.True(creator.audio.isPlaying);
		Frames(80);
		Assert.True(copy == null);
		Assert.False(creator.prefab == null);
	}

	[Fact]
	public void CreatorPrejabSpawnsACopyAtInstatePos()
	{
		CreatorPrejab creator = new GameObject("Creator").AddComponent<CreatorPrejab>();
		creator.prefab = Prefab("Spawned");
		creator.instatePos = Thing("Spot", V(1, 2, 3)).transform;
		creator.CreatPrefab();
		Near(V(1, 2, 3), GameObject.FindWithTag("Spawned").transform.position);
	}

	[Fact]
	public void CreatorCubeSpawnsBlocksOnlyWhileItsMenuIsOpen()
	{
		creatorCube creator = new GameObject("Creator").AddComponent<creatorCube>();
		creator.BlockPrefab1 = Prefab("One");
		creator.BlockPrefab2 = Prefab("Two");
		creator.blockPosition = Thing("Spot", V(0, 5, 3)).transform;
		Engine.Press("Cube1");
		Engine.Frame();
		// Cube1 pressed before the Blocks menu is opened must spawn nothing.
		Assert.True(GameObject.FindWithTag("One") == null);
		Engine.Press("Blocks");
		Engine.Frame();
		Engine.Press("Cube1");
		Engine.Press("Cube2");
		Engine.Frame();
		Near(V(0, 5, 3), GameObject.FindWithTag("One").transform.position);
		Near(V(0, 5, 3), GameObject.FindWithTag("Two").transform.position);
		// FindWithTag skips inactive objects, so hiding the first copy lets the last check see
		// only whether a new block appears after the second Blocks press.
		GameObject.FindWithTag("One").SetActive(false);
		Engine.Press("Blocks");
		Engine.Frame();
		Engine.Press("Cube1");
		Engine.Frame();
		Assert.True(GameObject.FindWithTag("One") == null);
	}

	[Fact]
	public void DeleteBLockGoesOnClickOnlyWhileDeleteModeIsOn()
	{
		DeleteButton button = new GameObject("Delete").AddComponent<DeleteButton>();
		GameObject block = Block(V(0, 3, 0));
		block.AddComponent<DeleteBLock>();
		Engine.Click(block);
		Engine.Frame();
		Assert.False(block == null);
		// DeleteButt toggles the static DeleteOn. With it on, the same click removes the block,
		// and the next call turns it back off.
		button.DeleteButt();
		Engine.Click(block);
		Engine.Frame();
		Assert.True(block == null);
		button.DeleteButt();
		Assert.False(DeleteButton.DeleteOn);
	}

	[Fact]
	public void DestroyRemovesItsObjectAfterOneAndAHalfSeconds()
	{
		GameObject thing = new GameObject("Effect");
		thing.AddComponent<Destroy>();
		// The delay falls between 70 and 80 frames: the object exists after 70 and is gone after
		// 80.
		Frames(70);
		Assert.False(thing == null);
		Frames(10);
		Assert.True(thing == null);
	}

	[Fact]
	public void ScaleGrowsAndShrinksThePickedAxesWhileTheScaleGUIIsShown()
	{
		GameObject gui = new GameObject("ScaleGUI");
		gui.tag = "ScaleTrue";
		ScaleUI xz = gui.AddComponent<ScaleUI>();
		xz.x = xz.z = true;
		ScaleUI minus = gui.AddComponent<ScaleUI>();
		minus.minplus = true;
		GameObject block = Block(V(0, 0.5f, 0));
		block.AddComponent<Scale>();
		xz.Scale();
		// After Size(2), one click takes the unit block from 1 to 3 on x and z and leaves y at 1.
		xz.Size(2);
		Engine.Frame();
		Engine.Click(block);
		Assert.Equal(V(3, 1, 3), block.transform.localScale);
		// The second ScaleUI has minplus set, so after its Scale() the same click takes x and z
		// from 3 back to 1.
		minus.Scale();
		Engine.Click(block);
		Assert.Equal(V(1, 1, 1), block.transform.localScale);
		// With the ScaleTrue-tagged GUI inactive, a click must leave the scale unchanged and write
		// nothing to the captured error output.
		gui.SetActive(false);
		Engine.Frame();
		Engine.Click(block);
		Assert.Equal(V(1, 1, 1), block.transform.localScale);
		Assert.Equal("", errors.ToString());
	}

	[Fact]
	public void TimeWarpSlidesObjectsBackWhileSpaceIsHeldAndRecordsAfreshAfter()
	{
		GameObject block = Block(V(0, 5, 0));
		block.rigidbody.useGravity = false;
		TimeWarp warp = new GameObject("TimeWarp").AddComponent<TimeWarp>();
		warp.ObjectsToRecord = new System.Collections.Generic.List<GameObject> { block };
		// The block is recorded for ten frames at x = 0 and ten at x = 5 before Space is held.
		Frames(10);
		block.transform.position = V(5, 5, 0);
		Frames(10);
		Input.SetKey(KeyCode.Space, true);
		Frames(30);
		Assert.True(block.rigidbody.isKinematic);
		// After 30 held frames the body is kinematic and partway back; 40 more frames bring it to
		// the first recorded spot.
		Assert.InRange(block.transform.position.x, 0.5f, 4.5f);
		Frames(40);
		Assert.InRange(block.transform.position.x, 0, 0.1f);
		Input.SetKey(KeyCode.Space, false);
		Frames(10);
		Assert.False(block.rigidbody.isKinematic);
		block.rigidbody.velocity = V(0, 0, 5);
		Frames(5);
		// With gravity off and 5 units a second along z, a z of 0.4 to 0.6 after five frames is
		// about a tenth of a second of free travel.
		Assert.InRange(block.transform.position.z, 0.4f, 0.6f);
		// Recording starts over after release, so the list holds at most the 15 frames since then,
		// not the 20-odd from before.
		Assert.InRange(warp.Lists[0].Position.Count, 1, 15);
	}
}

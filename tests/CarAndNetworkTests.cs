/*
 * Tests for the car and for networked players. The car test walks a RotationTouch player into a
 * trigger box, then uses the static BoolUniversal.CarOn flag and the ButtonCar calls to get in and
 * out. The network tests build a player prefab and check that the owning copy answers the joystick
 * while a second copy sharing its view ID only follows, and that SpawnMyScript creates an owned
 * player.
 */
using UnityEngine;
using Xunit;

// The car and multiplayer.
public class CarAndNetworkTests : Scene
{
	[Fact]
	public void PlayerGetsIntoTheCarAndOutAgainAndTheButtonFollows()
	{
		Ground();
		RotationTouch walker = Walker(5);
		GameObject player = walker.gameObject;
		player.transform.position = V(0, 1, -4);
		// The trigger box spans z from -2 to 2, so the walker starting at z = -4 has to move
		// forward to reach it.
		GameObject car = Box("Car", V(0, 1, 0), V(4, 2, 4));
		car.GetComponent<BoxCollider>().isTrigger = true;
		TestTriger triger = car.AddComponent<TestTriger>();
		triger.camer = new GameObject("CarCamera");
		triger.camer.SetActive(false);
		BoolUniversal carButton = new GameObject("CarButton").AddComponent<BoolUniversal>();
		carButton.Car = new GameObject("Button");
		ButtonCar buttons = carButton.gameObject.AddComponent<ButtonCar>();
		Frames(2);
		// CarOn starts cleared, so the car button is hidden before the player arrives.
		Assert.False(carButton.Car.activeSelf);
		walker.MoveForward();
		Frames(20);
		walker.DontForward();
		Frames(3);
		Assert.True(BoolUniversal.CarOn && carButton.Car.activeSelf);

		// Startt hides the player and shows the car camera. QutCarr brings the player back at (0,
		// 3, 3) and clears CarOn, the camera and the button.
		buttons.Startt();
		Frames(3);
		Assert.False(player.activeSelf);
		Assert.True(triger.camer.activeSelf);
		buttons.QutCarr();
		Engine.Frame();
		Assert.True(player.activeSelf);
		Near(V(0, 3, 3), player.transform.position);
		Assert.False(triger.camer.activeSelf || BoolUniversal.CarOn || carButton.Car.activeSelf);

		Frames(30);
		// Walking back from z = 3 re-enters the box and sets CarOn. Still walking, the player
		// leaves through the far side, and CarOn and the button go off again.
		walker.MoveBack();
		Frames(30);
		Assert.True(BoolUniversal.CarOn);
		Frames(40);
		Assert.False(BoolUniversal.CarOn || carButton.Car.activeSelf);
	}

	/// <summary>
	/// Builds a tagged player prefab with a CharacterController, NetworkView, a child camera and
	/// listener, and PlayerMoved bound to the given joystick at speed 5.
	/// </summary>
	static GameObject PlayerPrefab(GUITexture joystick)
	{
		GameObject prefab = Thing("Player", V(0, 0, 0));
		prefab.tag = "Player";
		prefab.transform.localScale = V(1, 2, 1);
		prefab.AddComponent<CharacterController>();
		prefab.AddComponent<NetworkView>();
		GameObject eyes = Thing("Camera", V(0, 1, 0), prefab);
		eyes.AddComponent<Camera>();
		eyes.AddComponent<AudioListener>();
		PlayerMoved moved = prefab.AddComponent<PlayerMoved>();
		moved.player = prefab.transform;
		moved.joystic = joystick;
		moved.playSpeed = 5;
		Engine.Prefab(prefab);
		return prefab;
	}

	[Fact]
	public void PlayerMovedOwnerWalksByItsJoystickAndTheOtherCopyGlidesAfterIt()
	{
		GUITexture joystick = Texture<GUITexture>(0.1f, 0.1f);
		GameObject prefab = PlayerPrefab(joystick);
		GameObject owner = (GameObject)Network.Instantiate(prefab, V(0, 1, 0), Quaternion.identity, 1);
		GameObject other = (GameObject)Object.Instantiate(prefab, V(0, 1, 10), Quaternion.identity);
		// The plain copy gets the owner's view ID, so it stands as the other peer's copy of the
		// same player.
		other.GetComponent<NetworkView>().viewID = owner.GetComponent<NetworkView>().viewID;
		Engine.Frame();
		// On the 800 by 600 screen the finger starts at viewport (0.1, 0.1) on the joystick and
		// drags to (0.15, 0.1), which the joystick follows.
		DragRight(id: 1);
		Near(V(0.15f, 0.1f, 0), joystick.transform.position);
		// Lifting the finger snaps the joystick back to (0.1, 0.1) and stops the owner near x =
		// 1.1.
		Finger(TouchPhase.Ended, 120, 60, id: 1);
		Engine.Frame();
		Near(V(0.1f, 0.1f, 0), joystick.transform.position);
		Near(V(1.1f, 1, 0), owner.transform.position, 0.15f);
		Frames(10);
		Near(V(1.1f, 1, 0), owner.transform.position, 0.15f);
		// Only the owner's camera stays enabled. The other copy's camera and listener are off, and
		// it ends at the owner's position.
		Near(owner.transform.position, other.transform.position);
		Assert.True(owner.GetComponentInChildren<Camera>().enabled);
		Assert.False(other.GetComponentInChildren<Camera>().enabled || other.GetComponentInChildren<AudioListener>().enabled);
	}

	[Fact]
	public void SpawnMyScriptNetworkInstantiatesThePlayerAtTheSpawner()
	{
		SpawnMyScript spawner = Thing("Spawner", V(3, 1, 2)).AddComponent<SpawnMyScript>();
		spawner.PlayerPrefab = PlayerPrefab(Texture<GUITexture>(0.1f, 0.1f));
		Engine.Frame();
		Assert.True(GameObject.FindWithTag("Player") == null);
		Engine.Press("Spawn");
		Engine.Frame();
		GameObject player = GameObject.FindWithTag("Player");
		Assert.Equal(V(3, 1, 2), player.transform.position);
		Assert.True(player.GetComponent<NetworkView>().isMine);
	}
}

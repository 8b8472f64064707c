using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from an empty scene, with the scripts' static flags cleared, and builds what a map would hold.
public abstract class Scene
{
	// What the scripts throw, as the engine writes it to standard error.
	protected readonly System.IO.StringWriter errors = new System.IO.StringWriter();

	protected Scene()
	{
		System.Console.SetError(errors);
		Engine.Clear();
		BoolUniversal.fire = BoolUniversal.brosit = BoolUniversal.gravy = BoolUniversal.froze = BoolUniversal.delete = false;
		BoolUniversal.screplenie = BoolUniversal.hide = BoolUniversal.duplicate = BoolUniversal.Truster = false;
		BoolUniversal.TrusterOn = BoolUniversal.CarOn = BoolUniversal.fireWepon = false;
		DeleteButton.DeleteOn = false;
		ScaleUI.ScaleX = ScaleUI.ScaleY = ScaleUI.ScaleZ = ScaleUI.MinPlus = false;
		ScaleUI.size = 3;
		ButtonCar.Starrt = ButtonCar.QutCar = false;
		TestJoystick.Torotation = Vector3.zero;
		Screen.width = 800;
		Screen.height = 600;
	}

	protected static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.05f)
	{
		Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + ", got " + actual);
	}

	protected static GameObject Thing(string name, Vector3 position, GameObject parent = null)
	{
		GameObject thing = new GameObject(name);
		thing.transform.parent = parent ? parent.transform : null;
		thing.transform.position = position;
		return thing;
	}

	protected static GameObject Box(string name, Vector3 position, Vector3 scale)
	{
		GameObject box = Thing(name, position);
		box.transform.localScale = scale;
		box.AddComponent<BoxCollider>();
		return box;
	}

	protected static GameObject Ground() => Box("Ground", V(0, -0.5f, 0), V(40, 1, 40));

	protected static GameObject Block(Vector3 position, string tag = "GetBlock")
	{
		GameObject block = Box("Block", position, V(1, 1, 1));
		block.tag = tag;
		block.AddComponent<Rigidbody>();
		return block;
	}

	// A player standing on the ground at the origin, its gun at 0.9 looking along +z.
	protected static GameObject Player(out GameObject gun)
	{
		GameObject player = Thing("Player", V(0, 1, 0));
		player.transform.localScale = V(1, 2, 1);
		player.AddComponent<CharacterController>();
		player.tag = "Player";
		gun = Thing("Gun", V(0, 0.9f, 0), player);
		return player;
	}

	// A player that walks by RotationTouch, its arrow buttons and its joystick.
	protected static RotationTouch Walker(float speed)
	{
		GameObject player = Player(out _);
		RotationTouch walker = player.AddComponent<RotationTouch>();
		walker.player = player.GetComponent<CharacterController>();
		walker.speedGo = speed;
		walker.gravitation = 1;
		return walker;
	}

	protected static BoolUniversal Button(int number)
	{
		BoolUniversal button = new GameObject("Button").AddComponent<BoolUniversal>();
		button.number = number;
		return button;
	}

	// A texture on screen in viewport units, 0.1 wide, that a finger can start on.
	protected static T Texture<T>(float x, float y) where T : Component, new()
	{
		GameObject texture = Thing("Texture", V(x, y, 0));
		texture.transform.localScale = V(0.1f, 0.1f, 1);
		texture.AddComponent<GUITexture>();
		return texture.GetComponent<T>() ?? texture.AddComponent<T>();
	}

	// A finger that begins on the joystick at viewport (0.1, 0.1), drags it right and holds it ten frames.
	protected static void DragRight(int id = 0)
	{
		Finger(TouchPhase.Began, 80, 60, id: id);
		Engine.Frame();
		Finger(TouchPhase.Moved, 120, 60, id: id);
		Engine.Frame();
		Finger(TouchPhase.Stationary, 120, 60, id: id);
		Frames(10);
	}

	protected static void Finger(TouchPhase phase, float x, float y, float dx = 0, float dy = 0, int id = 0)
	{
		Input.touches = new[] { new Touch { fingerId = id, phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), tapCount = 1 } };
	}
}

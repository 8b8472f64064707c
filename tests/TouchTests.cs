/*
 * Exercises the touch controls frame by frame. Each test places components on screen textures,
 * feeds finger phases, positions and deltas, and steps the engine. It then checks where knobs,
 * players and views end up, using a tolerance wherever movement is approximate.
 */
using UnityEngine;
using Xunit;

// Moving and looking by touch. The screen is 800 x 600, so a finger at
// (80, 60) is on a texture at viewport (0.1, 0.1).
public class TouchTests : Scene
{
	[Fact]
	public void JoystickDragsItsKnobAndWalksThePlayerOnlyForTheFingerThatBeganOnIt()
	{
		Ground();
		GameObject player = Player(out _);
		Joystick joystick = Texture<Joystick>(0.1f, 0.1f);
		joystick.player = player.transform;
		joystick.troller = player.GetComponent<CharacterController>();
		joystick.playSpeed = 5;
		Engine.Frame();
		// A finger that begins at the screen centre, off the knob, and then moves neither drags
		// the knob nor walks the player.
		Finger(TouchPhase.Began, 400, 300);
		Engine.Frame();
		Finger(TouchPhase.Moved, 500, 300);
		Frames(5);
		Near(V(0.1f, 0.1f, 0), joystick.transform.position);
		Near(V(0, 1, 0), player.transform.position);

		// DragRight leaves the knob 0.05 right of its home, its clamp, and the player walks about
		// one unit along x.
		DragRight();
		Near(V(0.15f, 0.1f, 0), joystick.transform.position);
		Near(V(1, 1, 0), player.transform.position, 0.15f);
		// A second finger moving elsewhere leaves both the knob and the player where they are.
		Finger(TouchPhase.Moved, 500, 500, id: 1);
		Frames(5);
		Near(V(0.15f, 0.1f, 0), joystick.transform.position);
		Near(V(1, 1, 0), player.transform.position, 0.15f);
		// Lifting the dragging finger snaps the knob back home.
		Finger(TouchPhase.Ended, 120, 60);
		Engine.Frame();
		Near(V(0.1f, 0.1f, 0), joystick.transform.position);
	}

	[Fact]
	public void JoystickMultiplayerKnobFollowsItsTouchClampedAndSnapsBack()
	{
		JoystickMultiplayer joystick = Texture<JoystickMultiplayer>(0.1f, 0.1f);
		Finger(TouchPhase.Began, 400, 300);
		Engine.Frame();
		// Finger 0 began off the knob, so moving it onto (96, 54) leaves the knob at rest.
		Finger(TouchPhase.Moved, 96, 54);
		Engine.Frame();
		Near(V(0.1f, 0.1f, 0), joystick.transform.position);
		// Finger 0 has lifted, so finger 1 on the knob is the only touch.
		Finger(TouchPhase.Began, 80, 60, id: 1);
		Engine.Frame();
		Finger(TouchPhase.Moved, 96, 54, id: 1);
		Engine.Frame();
		// (96, 54) is viewport (0.12, 0.09), so the knob follows the finger exactly while inside
		// its range.
		Near(V(0.12f, 0.09f, 0), joystick.transform.position, 0.001f);
		Finger(TouchPhase.Moved, 400, 0, id: 1);
		Engine.Frame();
		// (400, 0) is viewport (0.5, 0), but the knob stays within 0.05 of home on each axis,
		// giving (0.15, 0.05).
		Near(V(0.15f, 0.05f, 0), joystick.transform.position, 0.001f);
		Finger(TouchPhase.Ended, 400, 0, id: 1);
		Engine.Frame();
		Near(V(0.1f, 0.1f, 0), joystick.transform.position);
	}

	[Fact]
	public void TestJoystickDragWalksThePlayerAndALookDragTurnsTheView()
	{
		Ground();
		RotationTouch walker = Walker(5);
		walker.test = Texture<GUITexture>(0.75f, 0.5f);
		walker.speedRotation = 5;
		TestJoystick joystick = Texture<TestJoystick>(0.1f, 0.1f);
		joystick.maxX = joystick.maxY = 0.05f;
		Engine.Frame();
		DragRight();
		// Torotation is static and reads (1, 0, 0) while the knob is dragged right.
		Assert.Equal(V(1, 0, 0), TestJoystick.Torotation);
		Near(V(1, 1, 0), walker.transform.position, 0.15f);
		Finger(TouchPhase.Ended, 120, 60);
		Engine.Frame();
		Assert.Equal(Vector3.zero, TestJoystick.Torotation);
		Near(V(0.1f, 0.1f, 0), joystick.transform.position);
		Vector3 stopped = walker.transform.position;
		Frames(5);
		// With the finger lifted, Torotation is zero and the walker no longer moves.
		Near(stopped, walker.transform.position);

		// (400, 550) is viewport (0.5, 0.917); a drag there leaves the view unturned.
		Finger(TouchPhase.Moved, 400, 550, 100, 100);
		Frames(5);
		Near(V(0, 0, 0), walker.transform.eulerAngles);
		Finger(TouchPhase.Moved, 600, 300, 0, -10000);
		Frames(100);
		// (600, 300) is viewport (0.75, 0.5), the look texture, and a huge downward delta over 100
		// frames stops the pitch at 80 degrees.
		Near(V(80, 0, 0), walker.transform.eulerAngles, 0.5f);
	}

	[Fact]
	public void RotationTouchArrowButtonsWalkJumpJumpsAndGravityFliesAlongTheView()
	{
		Ground();
		RotationTouch walker = Walker(5);
		walker.JumpY = 2;
		walker.transform.position = V(0, 4, 0);
		Frames(50);
		// The walker falls from a height of 4 to rest on the ground within 50 frames.
		Near(V(0, 1, 0), walker.transform.position);
		walker.transform.rotation = Quaternion.Euler(0, 90, 0);
		walker.MoveForward();
		Frames(10);
		walker.DontForward();
		Near(V(1, 1, 0), walker.transform.position, 0.15f);
		walker.MoveRight();
		Frames(10);
		walker.DontRight();
		Frames(5);
		// Facing yaw 90, forward is +x and right is -z.
		Near(V(1, 1, -1), walker.transform.position, 0.15f);

		walker.Jump();
		Frames(3);
		Assert.True(walker.transform.position.y > 1.2f);
		Frames(50);
		Near(V(1, 1, -1), walker.transform.position, 0.15f);

		walker.Gravity();
		walker.transform.rotation = Quaternion.Euler(-45, 0, 0);
		walker.MoveForward();
		Frames(10);
		walker.DontForward();
		float flown = walker.transform.position.y;
		Frames(10);
		Assert.InRange(flown, 1.5f, 1.9f);
		// After Gravity(), a forward move pitched 45 degrees up climbs, and the height holds once
		// moving stops.
		Assert.Equal(flown, walker.transform.position.y);
	}

	[Fact]
	public void SwipeRotationTurnsThePlayerWithPitchClamped()
	{
		SwipeRotation swipe = Texture<SwipeRotation>(0.5f, 0.5f);
		swipe.player = Thing("Player", V(0, 1, 0)).transform;
		swipe.speed = 1;
		// A delta at (100, 100), away from the swipe area, does not turn the player.
		Finger(TouchPhase.Moved, 100, 100, 500);
		Frames(3);
		Near(V(0, 0, 0), swipe.player.eulerAngles);
		Finger(TouchPhase.Moved, 400, 300, 500, -10000);
		Engine.Frame();
		// With speed 1, an x delta of 500 gives 10 degrees of yaw, and the pitch is capped at 80.
		Near(V(80, 10, 0), swipe.player.eulerAngles, 0.01f);
		// A finger on the joystick and a finger swiping left in the area: the swipe turns the player.
		Input.touches = new[] {
			new Touch { phase = TouchPhase.Moved, position = new Vector2(80, 60), deltaPosition = new Vector2(500, 0) },
			new Touch { fingerId = 1, phase = TouchPhase.Moved, position = new Vector2(400, 300), deltaPosition = new Vector2(-250, 0) } };
		Engine.Frame();
		// The joystick finger's +500 is ignored, and the area finger's -250 takes the yaw from 10
		// to 5.
		Near(V(80, 5, 0), swipe.player.eulerAngles, 0.01f);
	}

	[Fact]
	public void TestTurnsThePlayersYawAndTheCamerasPitchAndYaw()
	{
		test look = Texture<test>(0.5f, 0.5f);
		look.player = Thing("Player", V(0, 1, 0)).transform;
		look.cammera = Thing("Camera", V(0, 2, 0)).transform;
		look.speed = 1;
		Engine.Frame();
		Finger(TouchPhase.Moved, 100, 100, 500);
		Frames(3);
		Near(V(0, 0, 0), look.player.eulerAngles);
		// Moves turn nothing until a finger has begun in the area.
		Finger(TouchPhase.Began, 400, 300, id: 1);
		Engine.Frame();
		Finger(TouchPhase.Moved, 400, 300, 500, -10000, id: 1);
		Engine.Frame();
		Near(V(0, 10, 0), look.player.eulerAngles, 0.01f);
		// The player takes only the yaw, while the camera takes both the pitch and the yaw.
		Near(V(80, 10, 0), look.cammera.eulerAngles, 0.01f);
	}

	[Fact]
	public void SaveScaleKeepsItsScaleAtTheScreenRatio()
	{
		SaveScale scale = new GameObject("Knob").AddComponent<SaveScale>();
		Engine.Frame();
		// The y scale is the x scale times width over height: 0.1 × 800 / 600 ≈ 0.1333, and at
		// width 1200 it is 0.1 × 1200 / 600 = 0.2.
		Near(V(0.1f, 0.1333f, 1), scale.transform.localScale, 0.001f);
		Screen.width = 1200;
		Engine.Frame();
		Near(V(0.1f, 0.2f, 1), scale.transform.localScale, 0.001f);
	}
}

// The start: does the host's part for a small scene as Map1 would hold it, then grabs a block with
// the gravity gun and throws it.
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// The ground box is 40 by 1 by 40 and centred half a unit down, so its top face lies at y
		// = 0.
		GameObject ground = new GameObject("Ground");
		ground.transform.position = new Vector3(0, -0.5f, 0);
		ground.transform.localScale = new Vector3(40, 1, 40);
		ground.AddComponent<BoxCollider>();

		GameObject player = new GameObject("Player");
		player.transform.position = new Vector3(0, 1, 0);
		player.transform.localScale = new Vector3(1, 2, 1);
		player.AddComponent<CharacterController>();
		GameObject gun = new GameObject("GravyGun");
		gun.transform.parent = player.transform;
		gun.transform.position = new Vector3(0, 0.9f, 0);
		GameObject line = new GameObject("Line");
		line.transform.parent = gun.transform;
		line.AddComponent<LineRenderer>();
		LaserV2 laser = gun.AddComponent<LaserV2>();
		laser.GravyGun = gun;
		laser.line = line;
		laser.brositdistance = 500;

		GameObject block = new GameObject("Block");
		block.tag = "GetBlock";
		// Centred at y = 0.5 with unit size, the block's bottom touches y = 0 exactly, four units
		// along z from the player.
		block.transform.position = new Vector3(0, 0.5f, 4);
		block.AddComponent<BoxCollider>();
		block.AddComponent<Rigidbody>();

		BoolUniversal fireButton = new GameObject("FireButton").AddComponent<BoolUniversal>();
		fireButton.number = 1;
		BoolUniversal throwButton = new GameObject("ThrowButton").AddComponent<BoolUniversal>();
		throwButton.number = 2;

		fireButton.BoolActive();
		// Ten frames at the default 0.02 s step run 0.2 s of game time, and the first of them also
		// calls the scripts' Awake and Start.
		for (int i = 0; i < 10; i++)
			Engine.Frame();
		Debug.Log("Block held at " + block.transform.position);

		throwButton.BoolActive();
		// 200 frames give 4 s of game time before the block's position is logged again.
		for (int i = 0; i < 200; i++)
			Engine.Frame();
		Debug.Log("Block at rest at " + block.transform.position);
	}
}

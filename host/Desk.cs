// Scene 1, "Mission Control": the desk.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Desk()
	{
		var camera = Obj("Main Camera", null, 0, 10, -10);
		camera.tag = "MainCamera";
		camera.Add<Camera>();
		Obj("DeskGroup");
	}
}

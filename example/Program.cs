// Plays one round on the stand-in host: level select, Level1, the results screen.
using UnityEngine;

Scenes.Register();
Time.fixedDeltaTime = 0.5f; // longer frames, so the two-minute level logs fewer lines
Application.LoadLevel("LevelSelect");
Host.Frames(2);
GameObject.Find("Level1").SendMessage("OnClick");
while (Application.loadedLevelName != "Level1") Host.Frame();
Host.Frame();

GameObject truck = GameObject.Find("truck");
truck.SendMessage("startAccelerate");
truck.SendMessage("startRight");
Host.Frames(4);
truck.SendMessage("stopRight");
foreach (string touched in new[] { "bullet1", "bullet2", "Level1Star0" })
{
	truck.SendMessage("OnTriggerEnter", GameObject.Find(touched).GetComponent(typeof(Collider)));
}
WheelCollider wheel = (WheelCollider)truck.transform.Find("wheel2").GetComponent(typeof(WheelCollider));
Debug.Log("rear wheel torque : " + wheel.motorTorque);
while (Application.loadedLevelName == "Level1") Host.Frame();

Host.Frames(10);
Debug.Log("saved bullets : " + PlayerPrefs.GetInt("bullets"));

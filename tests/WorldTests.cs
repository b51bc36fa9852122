/*
 * Tests the follow camera, a soldier who shoots a still wolf, goat contacts, the waypoint gizmo
 * and Utils' screen mapping. Each test runs frames, then reads positions, animations, time scale,
 * scene requests and the log.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Fresh {

	[Fact]
	public void FollowCameraCirclesEasesUpFacesItsTargetAndResets () {
		Transform target = Scenes.Obj ("Deer").transform;
		SmoothFollowCSharpDeer cam = Scenes.FollowCamera (target);
		// At 30 frames a second for 2 s, the camera ends 4 to 5 units high and aimed within 1° of
		// the deer; two more seconds turn it further.
		Run (2f, 1f / 30f);
		float turned = cam.transform.eulerAngles.y;
		Assert.True (cam.transform.position.y > 4f && cam.transform.position.y < 5f);
		Assert.True (Vector3.Angle (cam.transform.forward, target.position - cam.transform.position) < 1f);
		Run (2f, 1f / 30f);
		Assert.NotEqual (turned, cam.transform.eulerAngles.y, 0);
		target = Scenes.Obj ("Deer2").transform;
		target.position = new Vector3 (20f, 0f, 0f);
		// After SetTarget, the camera comes within 12 of a deer 20 units away in 4 s.
		cam.SetTarget (target);
		Run (4f, 1f / 30f);
		Assert.True (Vector3.Distance (cam.transform.position, target.position) < 12f);
		cam.distance = 3f;
		cam.Reset ();
		Assert.Equal (10f, cam.distance);
	}

	[Fact]
	public void SoldierShootsAStillWolfOnceAfterTwoSecondsThenEndsTheGame () {
		Soldier_Fire soldier = Scenes.Soldier (new Vector3 (0f, 0f, 3f));
		// The shot falls between 1.9 s and 2.2 s: the gorilla script turns off, the wolf dies,
		// time slows to 0.7 and a bullet appears. The bullet is gone by 3.7 s. By 6.7 s the game
		// is over, time is back at 1, Game Over is asked and one gunshot is logged.
		Run (1.9f);
		Assert.True (soldier.player.GetComponent<Gorrila> ().enabled);
		Run (0.3f);
		Assert.False (soldier.player.GetComponent<Gorrila> ().enabled);
		Assert.True (soldier.Wolf_.GetComponent<Animation> ().IsPlaying ("2LegsDeath"));
		Assert.Equal (0.7f, Time.timeScale);
		Assert.NotNull (GameObject.Find ("Bullet(Clone)"));
		Run (1.5f);
		Assert.Null (GameObject.Find ("Bullet(Clone)"));
		Run (3f);
		Assert.Equal ("over", PlayerPrefs.GetString ("GameOver"));
		Assert.True (GameConstants.isGameOver);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (new[] { "Game Over" }, Host.scenesAsked);
		Assert.Single (Host.log.FindAll (l => l == "Soldier sounds gunshot"));
	}

	[Fact]
	public void ARunningWolfIsNotShot () {
		Soldier_Fire soldier = Scenes.Soldier (new Vector3 (0f, 0f, 3f));
		Animation wolf = soldier.Wolf_.GetComponent<Animation> ();
		// Replaying Run every 0.1 s for 3 s keeps chek at 0 and the gorilla script on.
		Run (1f);
		wolf.Play ("Run");
		Run (1.5f);
		Assert.Equal (0f, soldier.chek);
		for (int i = 0; i < 30; i++) {
			wolf.Play ("Run");
			Host.Step (0.1f);
		}
		Assert.Equal (0f, soldier.chek);
		Assert.True (soldier.player.GetComponent<Gorrila> ().enabled);
	}

	[Theory]
	[InlineData ("Goat", true)]
	[InlineData ("Player", false)]
	public void OnlyAGoatsContactKillsTheGoatAndSwitchesTheSoldiersCamera (string tag, bool goat) {
		StaticGoatCollision target = Scenes.StaticGoat ();
		Soldier_Fire soldier = Scenes.Soldier (new Vector3 (0f, 0f, 30f));
		target.gameObject.SendMessage ("OnCollisionEnter", Scenes.Contact (tag));
		soldier.gameObject.SendMessage ("OnCollisionEnter", Scenes.Contact (tag));
		Assert.Equal (goat, target.GetComponent<Animation> ().IsPlaying ("Die"));
		Assert.Equal (goat, soldier.cam2.enabled);
		Assert.Equal (!goat, soldier.cam1.enabled);
	}

	[Fact]
	public void WaypointGizmoDrawsItsIconAtItsPosition () {
		DoneWayPointGizmo waypoint = Scenes.Show (Scenes.Add<DoneWayPointGizmo> ("WayPoint"));
		waypoint.transform.position = new Vector3 (3f, 0f, 4f);
		waypoint.gameObject.SendMessage ("OnDrawGizmos");
		Assert.Contains ("Gizmo icon wayPoint.png at (3.00, 0.00, 4.00)", Host.log);
	}

	[Fact]
	public void UtilsMapLayoutToTheScreenAndReadTheBackKey () {
		// At 1920×1080, getX doubles (480 to 960) and getY scales by 1.6875 (320 to 540).
		// makeMultiresObject multiplies x position and scale by 1.1852 (3 to 3.5556).
		Screen.SetResolution (1920, 1080, true);
		Assert.Equal (960f, Utils.getX (480f));
		Assert.Equal (540f, Utils.getY (320f));
		Assert.Equal (11.85f, Utils.getVector3 (new Vector3 (10f, 0f, 0f)).x, 2);
		Assert.Equal (10.67f, Utils.getMultiObjPosX (10f), 2);
		Transform t = Scenes.Obj ("Button").transform;
		t.localPosition = new Vector3 (3f, 1f, 0f);
		Utils.makeMultiresObject (t);
		Assert.Equal (3.5556f, t.localPosition.x, 3);
		Assert.Equal (1.1852f, t.localScale.x, 3);
		Assert.False (new Utils ().isBackKeyPressed ());
		// Escape counts as the back key.
		Host.Press (KeyCode.Escape);
		Assert.True (new Utils ().isBackKeyPressed ());
		Assert.Equal (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable (), Utils.isInternetConnected ());
	}
}

/*
 * Tests an enemy's sight, hearing, attack and shooting against a player placed at z 5, with the
 * enemy at the origin. PlayerAt moves the player and steps 0.1 s before each check. Strike hands
 * the enemy sword's collider to the player's OnTriggerEnter.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Fresh {

	DonePlayerHealth player;
	DoneEnemyShooting enemy;
	DoneEnemySight sight;

	public EnemyTests () {
		player = Scenes.Fighter (new Vector3 (0f, 0f, 5f));
		enemy = Scenes.Enemy ("Enemy", Vector3.zero, player, false);
		sight = enemy.GetComponent<DoneEnemySight> ();
	}

	void PlayerAt (float x, float z) {
		player.transform.position = new Vector3 (x, 0f, z);
		Host.Step (0.1f);
	}

	void Strike () {
		player.gameObject.SendMessage ("OnTriggerEnter", enemy.swordHand.GetComponent<BoxCollider> ());
	}

	/// <summary>
	/// (7, 5) lies about 54.5° off the z axis and (7.3, 5) about 55.6°, so the view edge falls
	/// between them. At x 0, z 9.9 is seen and z 11 is not. An unseen player leaves the shared
	/// sighting at 1000 on each axis.
	/// </summary>
	[Theory]
	[InlineData (0f, 5f, true)]
	[InlineData (7f, 5f, true)]
	[InlineData (7.3f, 5f, false)]
	[InlineData (0f, -5f, false)]
	[InlineData (0f, 9.9f, true)]
	[InlineData (0f, 11f, false)]
	public void PlayerIsSeenWithinTheFieldOfViewAndSightRangeAndTheSightingIsShared (float x, float z, bool seen) {
		PlayerAt (x, z);
		Assert.Equal (seen, sight.playerInSight);
		Vector3 shared = GameObject.Find ("GameController").GetComponent<DoneLastPlayerSighting> ().position;
		Assert.Equal (seen ? player.transform.position : new Vector3 (1000f, 1000f, 1000f), shared);
	}

	[Fact]
	public void AWallBlocksTheSight () {
		// The box stands between the enemy and a player who is otherwise seen.
		BoxCollider wall = Scenes.Obj ("Wall").AddComponent<BoxCollider> ();
		wall.transform.position = new Vector3 (0f, 1f, 2.5f);
		Scenes.Show (wall);
		PlayerAt (0f, 5f);
		Assert.False (sight.playerInSight);
	}

	[Theory]
	[InlineData ("Base Layer.Locomotion", -5f, true)]
	[InlineData ("Base Layer.Locomotion", -5.1f, false)]
	[InlineData ("Base Layer.Idle", -2f, false)]
	public void ANoisyPlayerIsHeardWithinTheTriggerRadius (string state, float z, bool heard) {
		// Locomotion is heard out to 5 units behind the enemy but not at 5.1. Idle is not heard
		// even at 2. Behind the enemy, the player is never in sight.
		player.GetComponent<Animator> ().SetState (0, state, "", 0f);
		PlayerAt (0f, z);
		Assert.False (sight.playerInSight);
		Assert.Equal (heard, sight.personalLastSighting == player.transform.position);
	}

	[Theory]
	[InlineData (3f, true)]
	[InlineData (3.1f, false)]
	public void PlayerInSightIsInRangeWithinRange (float z, bool inRange) {
		// While in sight, range ends at 3: z 3 is in range and 3.1 is not.
		PlayerAt (0f, z);
		Assert.Equal (inRange, sight.playerInRange);
	}

	[Fact]
	public void AttackLivesTheSwordInItsWindowWithSoundsAndDrawSwapsTheSwords () {
		Animator anim = enemy.GetComponent<Animator> ();
		BoxCollider sword = enemy.swordHand.GetComponent<BoxCollider> ();
		enemy.Shoot ();
		Assert.True (anim.GetBool ("attackenemy"));
		enemy.drawOrHolster (true);
		Host.Step (0.25f);
		Assert.False (enemy.swordHand.GetComponent<MeshRenderer> ().enabled);
		// The sword collider is live only for attack times from 0.25 to 0.75; 0.24 and 0.76 fall
		// just outside.
		bool[] live = { false, true, true, true, false };
		float[] at = { 0.24f, 0.25f, 0.35f, 0.75f, 0.76f };
		for (int i = 0; i < at.Length; i++) {
			anim.SetState (1, "Attack.Slash", "attack", at [i]);
			Host.Step (0.1f);
			Assert.Equal (live [i], sword.enabled);
			Assert.True (enemy.swordHand.GetComponent<MeshRenderer> ().enabled);
		}
		Assert.Contains ("Enemy sounds whoosh", Host.log);
		Assert.False (enemy.swordHolster.GetComponent<MeshRenderer> ().enabled);
		// Once attackenemy is cleared, a second Shoot does not set it again.
		anim.SetBool ("attackenemy", false);
		enemy.Shoot ();
		Assert.False (anim.GetBool ("attackenemy"));
		// The two-handed enemy's left sword is live only while Base Layer.Attack runs.
		DoneEnemyShooting twoHanded = Scenes.Enemy ("TwoHanded", new Vector3 (0f, 0f, 10f), player, false, true);
		Animator twoHands = twoHanded.GetComponent<Animator> ();
		twoHands.SetState (0, "Base Layer.Attack", "attack", 0.5f);
		Host.Step (0.1f);
		Assert.True (twoHanded.swordLeftHand.GetComponent<BoxCollider> ().enabled);
		twoHands.SetState (0, "Base Layer.Idle", "", 0.5f);
		Host.Step (0.1f);
		Assert.False (twoHanded.swordLeftHand.GetComponent<BoxCollider> ().enabled);
		Assert.False (twoHanded.swordHand.GetComponent<BoxCollider> ().enabled);
	}

	[Fact]
	public void SwordHitsTakeHealthShowBloodAndTheBarAndKillAtZero () {
		// One strike takes 10 of 100, so the bar's x scale is 0.9; the blood clone is gone by 0.5
		// s.
		Strike ();
		Host.Step (0.1f);
		Assert.Equal (90f, player.health);
		Assert.True (player.healthBar.activeSelf);
		Assert.Equal (0.9f, player.healthBar.transform.localScale.x, 3);
		Assert.NotNull (GameObject.Find ("Blood(Clone)"));
		Assert.True (player.GetComponent<Animator> ().GetBool ("Hit"));
		Host.Step (0.4f);
		Assert.Null (GameObject.Find ("Blood(Clone)"));
		// 20.5 minus two 10-point strikes leaves 0.5 and the player is alive. 10 minus one strike
		// is 0, which kills and hides the bar. updateNinjaHealth(2) then gives 140 and a full bar.
		player.health = 20.5f;
		Strike ();
		Strike ();
		Assert.False (player.GetComponent<Animator> ().GetBool ("Dead"));
		player.health = 10f;
		Strike ();
		Assert.True (player.GetComponent<Animator> ().GetBool ("Dead"));
		Assert.False (player.healthBar.activeSelf);
		player.updateNinjaHealth (2);
		Assert.Equal (140f, player.health);
		Assert.Equal (1f, player.healthBar.transform.localScale.x);
	}

	[Theory]
	[InlineData (2f, 105f)]
	[InlineData (8f, 60f)]
	public void PistolDamageFallsWithDistance (float distance, float damage) {
		// The pistol stands distance units from the player along z. Health of 1000 survives both
		// hits, 105 at 2 and 60 at 8.
		DoneEnemyShooting pistol = Scenes.Enemy ("PistolEnemy", new Vector3 (0f, 0f, 5f - distance), player, true);
		player.health = 1000f;
		pistol.Shoot ();
		pistol.drawOrHolster (true);
		Assert.Equal (1000f - damage, player.health, 3);
		Assert.True (pistol.GetComponent<Animator> ().GetBool ("PlayerInSight"));
	}
}

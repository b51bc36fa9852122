using UnityEngine;

public class DoneEnemySight : MonoBehaviour
{
	public float fieldOfViewAngle = 110f;			// Number of degrees, centred on forward, for the enemy see.
	public bool playerInSight;						// Whether or not the player is currently sighted.
	public Vector3 personalLastSighting;			// Last place this enemy spotted the player.
	public float lengthOfSightRange = 10f;
	public float range = 3f;
	
	NavMeshAgent nav;								// Reference to the NavMeshAgent component.
	SphereCollider col;								// Reference to the sphere collider trigger component.
	Animator anim;									// Reference to the Animator.
	DoneLastPlayerSighting lastPlayerSighting;		// Reference to last global sighting of the player.
	public GameObject player;						// Reference to the player.
	Animator playerAnim;							// Reference to the player's animator component.
	DonePlayerHealth playerHealth;					// Reference to the player's health script.
	DoneHashIDs hash;								// Reference to the HashIDs.
	Vector3 previousSighting;						// Where the player was sighted last frame.
	public bool		playerInRange;									
	
	
	void Awake ()
	{
		// Setting up the references.
		nav = GetComponent<NavMeshAgent>();
		col = GetComponent<SphereCollider>();
		anim = GetComponent<Animator>();
		lastPlayerSighting = GameObject.FindGameObjectWithTag("GameController").GetComponent<DoneLastPlayerSighting>();
		playerAnim = player.GetComponent<Animator>();
		playerHealth = player.GetComponent<DonePlayerHealth>();
		hash = GameObject.FindGameObjectWithTag("GameController").GetComponent<DoneHashIDs>();
		
		// Set the personal sighting and the previous sighting to the reset position.
		personalLastSighting = lastPlayerSighting.resetPosition;
		previousSighting = lastPlayerSighting.resetPosition;
	}
	
	
	/// <summary>
	/// Only a change in the global sighting, made by any enemy, overwrites the personal one. A
	/// position heard by this enemy therefore persists until then.
	/// </summary>
	void Update ()
	{
		// If the player has been seen by another enemy...
		if(lastPlayerSighting.position != previousSighting)
			// ... then update the personal sighting to be the same as the global sighting.
			personalLastSighting = lastPlayerSighting.position;
		
		// Set the previous sighting to the be the sighting from this frame.
		previousSighting = lastPlayerSighting.position;
		
		// Check whether or not the player is in the see.
		checkIfEnemyCanSeePlayer(lengthOfSightRange);
	}
	
	
	void checkIfEnemyCanSeePlayer (float radius)
	{
		playerInSight = false;										// Set playerInSight to false by default.
		Vector3 direction = player.transform.position - transform.position;		// A vector from the enemy to the player.
		// With the default 110 degrees, the player must be within 55 degrees of forward.
		float angle = Vector3.Angle(direction, transform.forward);	// Find the angle between the direction of the enemy and the direction to the player.
		// The ray starts one unit above the enemy's origin and reaches lengthOfSightRange.
		// Anything it hits before the player blocks sight.
		RaycastHit hit;												// Create a RaycastHit variable to store information about what was hit by the ray.
		
		// If the angle between forward and where the player is, is less than half the angle of view...
		if(angle < fieldOfViewAngle * 0.5f)
			// ... check if the ray is hitting the player...
			if(Physics.Raycast(transform.position + transform.up, direction.normalized, out hit, radius))
		          // ... if it is, set playerInSight to true and set the last personal sighting of the player to the player's position.
			  if(hit.collider.gameObject == player)
			  {
					playerInSight = true;
					// Other enemies pick this up in their Update through the global sighting.
					lastPlayerSighting.position = player.transform.position;
			  }
		
		// Player locomotion on layer 0 or a shout on layer 1 counts as noise. It is heard when the
		// navmesh path, not the straight line, fits inside the trigger radius.
		int playerLayerZeroStateHash = playerAnim.GetCurrentAnimatorStateInfo(0).nameHash;
		int playerLayerOneStateHash = playerAnim.GetCurrentAnimatorStateInfo(1).nameHash;
		
		// If the player is making a noise OR if the path to the player of this enemy is less than his hearing range...
		if(playerLayerZeroStateHash == hash.locomotionState || playerLayerOneStateHash == hash.shoutState)
			if(CalculatePathLength(player.transform.position) <= col.radius)
				// ... set the last personal sighting of the palyer as the player's position.
				personalLastSighting = player.transform.position;	
		
		
		// Only true when the player is also in sight and within range in a straight line.
		playerInRange = false;
		if(playerInSight)
		{
			// Find the distance between the enemy and the player.
			float dist = Vector3.Distance(transform.position, player.transform.position);
		
			// If the distance is less than the range...
			if(dist <= range)
				// ... the player is in range.
				playerInRange = true;
			else
				playerInRange = false;
		}
	}
	
	
	/// <summary>
	/// The enemy at (0,0,0), a corner at (3,0,0) and a target at (3,0,4) give 3 + 4 = 7, where the
	/// straight-line distance is 5.
	/// </summary>
	float CalculatePathLength (Vector3 targetPosition)
	{
		// Create a path and set it based on a target position.
		NavMeshPath path = new NavMeshPath();
		// With nav disabled the path has no corners, and the length is just the straight-line
		// distance.
		if(nav.enabled)
			nav.CalculatePath(targetPosition, path);
		
		// Create an array of points which is the length of the number of corners in the path + 2.
		Vector3[] allWayPoints = new Vector3[path.corners.Length + 2];
		
		// The first point is the enemy's position.
		allWayPoints[0] = transform.position;
		
		// The last point is the target position.
		allWayPoints[allWayPoints.Length - 1] = targetPosition;
		
		// The points inbetween are the corners of the path.
		for(int i = 0; i < path.corners.Length; i++)
		{
			allWayPoints[i+1] = path.corners[i];
		}
		
		// Create a float to store the path length.
		float pathLength = 0;
		
		// Increment the path length by an amount equal to the distance between each waypoint and the next.
		for(int i = 0; i < allWayPoints.Length - 1; i++)
		{
			pathLength += Vector3.Distance(allWayPoints[i], allWayPoints[i + 1]);
		}
		
		return pathLength;
	}
}

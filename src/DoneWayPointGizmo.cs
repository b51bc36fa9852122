/*
 * Draws the icon named gizmoName plus ".png" at this object's position.
 */
using UnityEngine;

public class DoneWayPointGizmo : MonoBehaviour
{	
	public string		gizmoName = "wayPoint";
	
	void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, gizmoName + ".png", false);
	}
}

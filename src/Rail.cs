using UnityEngine;

public enum PlayModeRail { Linear }

/// <summary>
/// A path through its nodes, which Mover follows segment by segment.
/// </summary>
public class Rail : MonoBehaviour {

	public Transform[] nodes;

	// The point at ratio between node seg and node seg+1.
	public Vector3 PositionOnRail (int seg, float ratio, PlayModeRail mode) {
		return nodes[seg].position + (nodes[seg + 1].position - nodes[seg].position) * ratio;
	}

	public Quaternion Orientation (int seg, float ratio) {
		return Quaternion.Slerp(nodes[seg].rotation, nodes[seg + 1].rotation, ratio);
	}
}

using UnityEngine;

namespace Pathfinding.RVO {
	/// <summary>A single Reciprocal agent velocity obstacle</summary>
	public struct Line {
		/// <summary>
		/// A line given by a point on it and a direction vector.
		/// </summary>
		public Vector2 point;

		public Vector2 dir;
	}

	/// <summary>In what plane the movement is happerning</summary>
	public enum MovementPlane {
		/// <summary>Movement happens in the XZ plane (3D space)</summary>
		XZ,
		/// <summary>Movement happens in the XY plane (2D space)</summary>
		XY,
	}
	
}

using UnityEngine;

namespace Pathfinding.Util {
	/// <summary>
	/// Used to map from world space to a movement plane.
	/// For example when doing pathfinding in 2D space it is useful to use (x, z) instead of the
	/// (x, y) coordinates structure commonly used by Unity's 2D mode.
	/// See: MovementPlanes implementations of this interface.
	/// </summary>
	public interface IMovementPlane {
		/// <summary>
		/// Project a world point onto the movement plane.
		/// Point equality on the plane is equivalent to two points having the same projection.
		///
		/// Note that this method will not return the elevation coordinate.
		/// If you need that, use the out float elevation overload or the
		/// ToPlane(point, out point2D) overload.
		/// </summary>
		Vector2 ToPlane(Vector3 p);

		/// <summary>
		/// Project a world point onto the movement plane.
		/// The elevation will be returned in the elevation parameter.
		/// Point equality on the plane is equivalent to two points having the same projection
		/// and the same elevation coordinate.
		/// </summary>
		Vector2 ToPlane(Vector3 p, out float elevation);

		/// <summary>Inverse of ToPlane</summary>
		Vector3 ToWorld(Vector2 p, float elevation = 0);
	}
}

using UnityEngine;

namespace Pathfinding.Util {
	/// <summary>
	/// Basic transformation of vectors (only translation, rotation and uniform scale).
	/// </summary>
	public interface ITransform {
		/// <summary>
		/// InverseTransform undoes Transform, so InverseTransform(Transform(p)) returns p up to
		/// float rounding.
		/// </summary>
		Vector3 Transform(Vector3 position);

		Vector3 InverseTransform(Vector3 position);
	}
}

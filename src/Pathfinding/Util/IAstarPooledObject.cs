/*
 * Pooled objects implement OnEnterPool, a hook for when they enter the pool.
 */
using UnityEngine;

namespace Pathfinding.Util {
	public interface IAstarPooledObject {
		void OnEnterPool ();
	}
}

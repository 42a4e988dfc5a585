using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding {
	/// <summary>
	/// Shape used to test for obstacles. Ray is the cheapest; Sphere avoids an extra raycast for
	/// the normal.
	/// </summary>
	public enum ColliderType {
		/// <summary>Sphere shaped collider.\n This collider has nice properties since the normal is always the difference between the hit point and the center. This saves an extra raycast to get the normal.</summary>
		Sphere,
	 
		/// <summary>Capsule shaped collider.</summary>
		Capsule,
	 
		/// <summary>Simple raycast.\n A single raycast hit, very fast compared to the other ColliderTypes, but often not what you want.</summary>
		Ray
	}
    
    /// <summary>
    /// A neighbour node with the cost of moving to it. The cost is unsigned, so it is never
    /// negative.
    /// </summary>
    public struct Connection {
        public GraphNode node;
        public uint cost;
    }
    
    /// <summary>
    /// G, H and F are the A* terms: cost from start, heuristic estimate, and their sum.
    /// </summary>
    public enum GraphDebugMode {
        Areas,
		G,
		H,
		F,
		Penalty,
		Connections,
        Tags
    }
    
    /// <summary>
    /// When to trigger graph updates.
    /// </summary>
    public enum GraphUpdateThreading {
        /// <summary>
        /// These are bit flags. UnityThread is 0, SeparateThread 1, UnityInit 2 and UnityPost 4.
        /// </summary>
        UnityThread,
        SeparateThread,
        UnityInit = 2,
        UnityPost = 4,
        /// <summary>
        /// Combined flag: 1 | 2 = 3.
        /// </summary>
        SeparateAndUnityInit = SeparateThread | UnityInit,
    }
    
    /// <summary>Specifies type of heuristic to use for pathfinding</summary>
    public enum Heuristic
	{
		/// <summary>
		/// Manhatten distance.\n
		/// Works well for 4 connectivity (only)
		/// </summary>
		Manhattan,
		
		/// <summary>Sometimes called octile distance. Works for 8 connectivity</summary>
		DiagonalManhattan,
		
		/// <summary>Works for any connectivity</summary>
		Euclidean,
		
		/// <summary>No heuristic, uses Dijkstra's algorithm</summary>
		None
	}
	
	/// <summary>Randomization mode to use for optimized hierarchical heuristics</summary>
	public enum HeuristicOptimizationMode {
	
		/// <summary>
		/// Chooses no pivot points.
		/// </summary>
		None,
		
		/// <summary>Randomized pivot points will be chosen</summary>
		Random,
		
		/// <summary>
		/// Randomized pivot points will be chosen.
		/// Pivot points will be spread out.
		/// This heuristic is a bit slow to initalize, but usually much faster
		/// to calculate paths with. I recommend this mode if your paths are long (> 200 nodes).
		/// </summary>
		RandomSpreadOut,
		
		Custom
	}
	
	/// <summary>
	/// An object that can give many vertices.
	/// Usually a Graph
	/// </summary>
	public interface INavmesh {
	
		/// <summary>
		/// Visits every node through a callback instead of returning a collection.
		/// </summary>
		void GetNodes (System.Action<GraphNode> del);
	}
	
	/// <summary>
	/// A modifier for paths.
	/// </summary>
	public interface IPathModifier {
	
		/// <summary>
		/// Lower priority modifiers are executed before modifiers with higher priorities.
		/// This works for both post processing paths and for refining them further in the pipeline
		/// </summary>
		int Order { get; }

		/// <summary>
		/// Called for every node in the path before it is used.
		/// Primarily useful for smoothing a path (or what you do)
		/// </summary>
	 	void Apply (Path p);
	
		/// <summary>Called when the path is being searched for (before searching)</summary>
		void PreProcess (Path p);
	}
	
	
	
	/// <summary>
	/// Handles raycasting, that is Linecast calls on graphs.
	/// </summary>
	public interface IRaycastableGraph {
	
		/// <summary>
		/// Returns true when the line between the points is blocked, as in the overload that
		/// reports hit info.
		/// </summary>
		bool Linecast (Vector3 start, Vector3 end);
		/// <summary>
		/// hint only speeds up finding the end node; the result is the same test.
		/// </summary>
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint);
		
		/// <summary>
		/// Returns if there is an obstacle between start and end on the graph.
		/// A raycast corresponds to moving between two points in a straight line and checking if it is possible to move along that line.
		/// This is a bit like a paintball game, you press the trigger to fire and then you immediately see if the player (or whatever you
		/// wanted to shoot at) was hit, some graphs will be able to tell you the exact point on the graph where the line hit, while others
		/// only have the information that the line did not reach the whole way to the target.
		/// </summary>
		/// <param name="start">The start of the line.</param>
		/// <param name="end">The end of the line.</param>
		/// <param name="hint">Can be used to optimize the linecast. Some graph types can find the node that contains the end point faster if it knows which node the start point is inside. This is bocause start and end are usually very close together.</param>
		/// <param name="hit">Contains info on what was hit, see GraphHitInfo</param>
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit);
		
		
        /// <summary>
        /// Same test as above, also taking a node list.
        /// </summary>
        bool Linecast (Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit, List<GraphNode> trace);
	}

    /// <summary>Expsoes a transform to graphs</summary>
    public interface ITransformedGraph {
        /// <summary>
        /// Lowercase property name, kept as-is because graphs implement it under this name.
        /// </summary>
        Pathfinding.Util.GraphTransform transform { get; }
    }

    /// <summary>
    /// Decides whether a path may traverse a node and what it costs.
    /// </summary>
    public interface ITraversalProvider {
        /// <summary>
        /// Takes the path as an argument, so one provider can apply different rules per path.
        /// </summary>
        bool CanTraverse (Path path, GraphNode node);
        
        /// <summary>
        /// Unsigned, so a traversal can never lower the total cost.
        /// </summary>
        uint GetTraversalCost (Path path, GraphNode node);
    }
    
    public interface IWorkItemContext {

        /// <summary>
        /// Only queues the work; EnsureValidFloodFill at the end of the work item carries it out.
        /// </summary>
        void QueueFloodFill ();

        /// <summary>
        /// Will make sure any invalidated flood fills are recalculated.
        /// This should be caled at the end of the work item.
        /// </summary>
        void EnsureValidFloodFill ();
    }
    
    /// <summary>
    /// Determines how many neighbours a single node should have.
    /// See: grid-graphs
    /// </summary>
    public enum NumNeighbours {
        /// <summary>
        /// Six comes after Eight, so the numeric value (0, 1, 2) is not the neighbour count.
        /// </summary>
        Four,
        Eight,
        Six
    }
    
    /// <summary>
    /// Events, used by both AstarPath and Graph
    /// </summary>
    public delegate void OnGraphDelegate (NavGraph graph);
    
    /// <summary>
    /// Delegate for a path callback.
    /// \since 3.8.6
    /// </summary>
    public delegate void OnPathDelegate(Path p);

    /// <summary>
    /// Receives the AstarPath component performing the scan.
    /// </summary>
    public delegate void OnScanDelegate(AstarPath script);

    /// <summary>
    /// Reports scan progress as it advances.
    /// </summary>
    public delegate void OnScanStatus(Progress progress);
    
    
    /// <summary>State for a path</summary>
	public enum PathCompleteState {
		/// <summary>The path has not yet been fully calculated</summary>
		NotCalculated,

		/// <summary>
		/// The path could not be found.
		/// If a path failed, its 'error' string field will be set to a message indicating why it failed.
		///
		/// Note: Pausing the editor when an error occurs can be useful to view what went wrong.
		/// See: is-path-done (view for more info about error handling)
		/// </summary>
		Error,

		/// <summary>The path has been calculated and A* was able to find a valid path between the start and the end</summary>
		Complete,

		/// <summary>
		/// The path has been calculated but A* was not able to find a valid path to the end point.
		/// Usually this means that the nodes closest to the start and end points were not connected in the graph
		/// or that the distance limit or tag penalties set on the path made it impossible to get to the target.
		/// </summary>
		Partial
	}
	
	/// <summary>What logging mode to use</summary>
	public enum PathLog {
		/// <summary>
		/// None is 0, so an unset field turns logging off.
		/// </summary>
		None,
		Normal,
		Heavy,
		InGame,
		OnlyErrors
		}
	
	/// <summary>State of a (partial) path</summary>
	public enum PathState {
		
		/// <summary>Not calculated</summary>
		Created,

		/// <summary>In queue, waiting to be calculated</summary>
		PathQueue,

		/// <summary>Calculation in progress</summary>
		Processing,
		
		/// <summary>In the return queue, waiting for the callback to be called</summary>
		ReturnQueue,

		/// <summary>Returned, processed and done. Now only left for the system to reuse.</summary>
		Returned
	}
	
	/// <summary>
	/// Which way to cast along the vertical axis; Both casts in each direction.
	/// </summary>
	public enum RayDirection {
		Up,
		Down,
		Both
	}
}

namespace Pathfinding.Voxels {
	/// <summary>A 2D contour of a voxel area</summary>
	public struct VoxelContour {
		/// <summary>Number of vertices</summary>
		public int nverts;

		/// <summary>Coordinates in (x, y, z) triplets. The x coordinates are grid coordinates (must be multiplied with the cellSize to get world units). The y coordinate is not (must be multiplied with the cellHeight to get world units)</summary>
		public int[] verts;

		/// <summary>Raw (simplified) contour vertex data</summary>
		public int[] rverts;

		/// <summary>Region ID of the contour</summary>
		public int reg;

		/// <summary>Area ID of the contour</summary>
		public int area;
	}

	/// <summary>3D mesh data of some voxel region.</summary>
	public struct VoxelMesh {
		/// <summary>Vertices in graph space in Int3 format. To convert to world space first multiply the coordinates with the cell size.</summary>
		public Int3[] verts;

		/// <summary>Triangles in the mesh. Every 3 indices is a triangle.</summary>
		public int[] tris;

		/// <summary>Area index per triangle</summary>
		public int[] areas;
	}
}

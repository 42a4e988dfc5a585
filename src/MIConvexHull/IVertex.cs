namespace MIConvexHull
{
    /// <summary>
    /// A vertex that exposes its coordinates.
    /// </summary>
    public interface IVertex
    {
        /// <summary>
        /// Gets the position of the vertex.
        /// </summary>
        double[] Position { get; }
    }
}

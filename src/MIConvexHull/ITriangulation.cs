using System.Collections.Generic;

namespace MIConvexHull
{
    /// <summary>
    /// Represents a triangulation of a point set.
    /// </summary>
    /// <typeparam name="TVertex"></typeparam>
    /// <typeparam name="TCell"></typeparam>
    public interface ITriangulation<TVertex, TCell>
        where TVertex : IVertex
        where TCell : TriangulationCell<TVertex, TCell>, new()
    {
        /// <summary>
        /// Gets the cells for this triangulation instance.
        /// </summary>
        /// <value>
        /// The cells.
        /// </value>
        IEnumerable<TCell> Cells { get; }
    }
}

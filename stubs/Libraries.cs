// Stand-ins for outside libraries whose types the scripts declare but never call: the A* pathfinding
// project (Pathfinding), MIConvexHull and the Adman ad SDK. Empty types, there only so that the
// declarations build.
namespace Pathfinding {
    public class GraphNode { }
    public class Path { }
    public class NavGraph { }
    public struct Progress { }
    public struct GraphHitInfo { }
    public struct Int3 { }
}

namespace Pathfinding.Util {
    public class GraphTransform { }
}

public class AstarPath { }

namespace MIConvexHull {
    public abstract class TriangulationCell<TVertex, TCell>
        where TVertex : IVertex
        where TCell : TriangulationCell<TVertex, TCell> { }
}

namespace Adman {
    public class AdmanData { }
    public class AdmanId { }
    public class UserId { }
}

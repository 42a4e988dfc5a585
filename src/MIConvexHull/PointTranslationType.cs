namespace MIConvexHull
{
    /// <summary>
    /// Specifies an initial point translation.
    /// </summary>
    public enum PointTranslationType
    {
        /// <summary>
        /// Perform no normalization.
        /// </summary>
        None,
        /// <summary>
        /// Translates all points such that the origin lies internal to the convex hull.
        /// </summary>
        TranslateInternal
    }
}

using System.Collections.Generic;
using MODSharp.Entities;
using SourceSharp;

namespace MODSharp.Extensions;

/// <summary>
/// Extension methods for <see cref="IEntity"/> providing entity lookup and relationship traversal.
/// </summary>
public static partial class MODEntityExtensions
{
    /// <summary>
    /// Gets all ancestors of this entity of the specified type from immediate parent.
    /// </summary>
    /// <typeparam name="T">The entity type to search for, must implement <see cref="IExtendedEntity"/>.</typeparam>
    /// <param name="entity">The entity whose ancestors are returned.</param>
    /// <returns>A collection of matching ancestor entities.</returns>
    public static IEnumerable<T> GetRecursiveParent<T>(this IEntity entity) where T : IExtendedEntity
    {
        // This differs from GetRecursiveParentWithSelf only in passing false. Traversal order and
        // filtering by T happen entirely in GetParentChain, so changes there affect both methods.
        return GetParentChain<T>(entity, false);
    }

    /// <summary>
    /// Gets all ancestors of this entity of the specified type including self, from immediate parent.
    /// </summary>
    /// <typeparam name="T">The entity type to search for, must implement <see cref="IExtendedEntity"/>.</typeparam>
    /// <param name="entity">The entity whose ancestors are returned, including self.</param>
    /// <returns>A collection of matching entities.</returns>
    public static IEnumerable<T> GetRecursiveParentWithSelf<T>(this IEntity entity) where T : IExtendedEntity
    {
        // The only difference from GetRecursiveParent is this true flag, so keep the two calls
        // otherwise identical.
        return GetParentChain<T>(entity, true);
    }
}

using System.Collections.Generic;
using MODSharp.Entities;
using SourceSharp;

namespace MODSharp.Extensions;

public static partial class MODEntityExtensions
{
    /// <summary>
    /// Walks up the hierarchy from the entity itself when <paramref name="includeSelf"/> is set, else from
    /// its parent, and yields each entity on the way that is a <typeparamref name="T"/>, nearest first.
    /// </summary>
    private static IEnumerable<T> GetParentChain<T>(IEntity entity, bool includeSelf) where T : IExtendedEntity
    {
        IEntity current = includeSelf ? entity : entity.Parent;
        while (current != null)
        {
            if (current is T match)
            {
                yield return match;
            }

            current = current.Parent;
        }
    }
}

using System.Collections.Generic;
using Mage.Core.Map;

namespace Mage.Core.Navigation
{
    /// <summary>
    /// Индекс динамических порталов между картами проекта.
    /// </summary>
    internal sealed class PortalIndex
    {
        /// <summary>
        /// Исходящие переходы по идентификатору исходной карты.
        /// </summary>
        private readonly Dictionary<int, List<PortalLink>> linksBySourceMap;
        /// <summary>
        /// Индекс переходов по координатным ключам занятых тайлов.
        /// </summary>
        private readonly Dictionary<long, List<int>> entriesByTileKey;

        internal IReadOnlyList<PortalLink> GetLinks(int sourceMapId)
        {
            List<PortalLink> list;
            if (linksBySourceMap.TryGetValue(sourceMapId, out list))
            {
                return list;
            }
            // Returns null, not an empty list, when a map has no outgoing links.
            return null;
        }

        internal IReadOnlyList<int> GetAt(int x, int y)
        {
            long key = MakeKey(x, y);
            List<int> list;
            if (entriesByTileKey.TryGetValue(key, out list))
            {
                return list;
            }
            return null;
        }

        private static long MakeKey(int x, int y)
        {
            // x fills the high 32 bits and y the low 32. Casting y to uint keeps a negative y from
            // overwriting x's bits. For example, (2, 5) gives 0x0000000200000005.
            long high = x;
            long low = (uint)y;
            return high << 32 | low;
        }
    }
}

/*
 * Builds two lookups over a MapSet's portal list once, at construction. One groups outgoing
 * PortalLinks by source map id. The other groups positions in GetPortals() by the x,y of the
 * source tile. Both getters return null, not an empty list, when nothing matches. Tile keys carry
 * only coordinates and no map id, so links on different maps at the same x,y share one entry list.
 */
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

        /// <summary>
        /// Строит индекс по порталам набора карт: исходящие переходы по карте и позиции переходов
        /// в GetPortals() по тайлу загруженной исходной карты.
        /// </summary>
        internal PortalIndex(MapSet mapSet)
        {
            this.linksBySourceMap = new Dictionary<int, List<PortalLink>>();
            this.entriesByTileKey = new Dictionary<long, List<int>>();
            IReadOnlyList<PortalLink> portals = mapSet.GetPortals();
            for (int i = 0; i < portals.Count; i++)
            {
                PortalLink link = portals[i];
                if (link == null)
                {
                    continue;
                }

                List<PortalLink> links;
                if (!this.linksBySourceMap.TryGetValue(link.GetSourceMapId(), out links))
                {
                    links = new List<PortalLink>();
                    this.linksBySourceMap.Add(link.GetSourceMapId(), links);
                }

                links.Add(link);
                MapData sourceMap;
                // A link whose source map is not loaded still appears in linksBySourceMap. It gets
                // no tile entry, because the map width is needed to turn its tile index into x,y.
                if (!mapSet.TryGetMap(link.GetSourceMapId(), out sourceMap) || sourceMap == null)
                {
                    continue;
                }

                int x;
                int y;
                // For example, tile 47 on a map 20 wide becomes (7,2).
                TileProjector.ToCoordinates(sourceMap.GetWidth(), link.GetSourceTileIndex(), out x, out y);
                long key = MakeKey(x, y);
                List<int> entries;
                if (!this.entriesByTileKey.TryGetValue(key, out entries))
                {
                    entries = new List<int>();
                    this.entriesByTileKey.Add(key, entries);
                }

                // The list stores i, the link's position in GetPortals(), so callers can index
                // back into that list.
                entries.Add(i);
            }
        }

        internal IReadOnlyList<PortalLink> GetLinks(int sourceMapId)
        {
            List<PortalLink> list;
            if (linksBySourceMap.TryGetValue(sourceMapId, out list))
            {
                // The stored list itself is returned, not a copy.
                return list;
            }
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
            // x fills the upper 32 bits. y is cast to uint first so a negative y does not
            // sign-extend over x; (7,2) gives 0x0000000700000002.
            long high = x;
            long low = (uint)y;
            return high << 32 | low;
        }
    }
}

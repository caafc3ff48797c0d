/*
 * Entry points for a route search on a map, giving either tile indices or direction steps. All
 * overloads pass their arguments to Navigator.A. They differ in whether a PortalIndex is built
 * from the MapSet on each call or supplied by the caller. They also differ in whether the tile
 * list is turned into steps with TileProjector.ToDirections using the map width.
 */
using System.Collections.Generic;
using Mage.Core.Map;

namespace Mage.Core.Navigation
{
    /// <summary>
    /// Доступ к навигации. Сейчас провайдер на карте.
    /// </summary>
    internal static partial class Navigator
    {
        internal static bool FindPath(MapData mapData, MapSet mapSet, A.V engineHost, int startMapId, int startTileIndex, int goalMapId, int goalTileIndex, bool isArmor, bool allowDynamicPortals, out List<int> tilePath, out int exitTileIndex)
        {
            // A new PortalIndex is built from the set's portals on every call; repeated searches
            // can reuse one through the overload that accepts it.
            PortalIndex portals = new PortalIndex(mapSet);
            return Navigator.A(mapData, mapSet, engineHost, startMapId, startTileIndex, goalMapId, goalTileIndex, isArmor, allowDynamicPortals, portals, out tilePath, out exitTileIndex);
        }

        internal static bool FindPath(MapData mapData, MapSet mapSet, A.V engineHost, int startMapId, int startTileIndex, int goalMapId, int goalTileIndex, bool isArmor, bool allowDynamicPortals, out List<Direction> path, out int exitTileIndex)
        {
            List<int> tilePath;
            if (!Navigator.FindPath(mapData, mapSet, engineHost, startMapId, startTileIndex, goalMapId, goalTileIndex, isArmor, allowDynamicPortals, out tilePath, out exitTileIndex))
            {
                path = null;
                return false;
            }

            // A one-tile path becomes an empty step list, which still returns true; only a null
            // tilePath gives false. exitTileIndex keeps the value set by the inner search.
            path = TileProjector.ToDirections(mapData.GetWidth(), tilePath);
            return path != null;
        }

        internal static bool FindPath(MapData mapData, MapSet mapSet, A.V engineHost, int startMapId, int startTileIndex, int goalMapId, int goalTileIndex, bool isArmor, bool allowDynamicPortals, PortalIndex portals, out List<Direction> path, out int exitTileIndex)
        {
            List<int> tilePath;
            // Same as the overload above, but it passes the caller's PortalIndex straight through
            // instead of rebuilding it.
            if (!Navigator.A(mapData, mapSet, engineHost, startMapId, startTileIndex, goalMapId, goalTileIndex, isArmor, allowDynamicPortals, portals, out tilePath, out exitTileIndex))
            {
                path = null;
                return false;
            }

            path = TileProjector.ToDirections(mapData.GetWidth(), tilePath);
            return path != null;
        }
    }
}

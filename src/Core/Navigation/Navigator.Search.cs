/*
 * Finds a tile path on one map, either to a goal tile on that map or, when the goal is on another
 * map, to the portal leading to the first map on the route. Chain blocks and per-call blocks are
 * merged into one set, which the neighbor provider applies while PathFinder searches.
 */
using System.Collections.Generic;
using Mage.Core.Map;

namespace Mage.Core.Navigation
{
    internal static partial class Navigator
    {
        /// <summary>
        /// Ищет путь на карте mapData от startTileIndex до goalTileIndex на той же карте или, при
        /// allowDynamicPortals, до портала первого перехода к карте goalMapId, который возвращается в
        /// exitTileIndex (иначе -1). Обходит блокировки цепочки и тайлы NPC и GM.
        /// </summary>
        private static bool A(MapData mapData, MapSet mapSet, A.V engineHost, int startMapId, int startTileIndex, int goalMapId, int goalTileIndex, bool isArmor, bool allowDynamicPortals, PortalIndex portals, out List<int> tilePath, out int exitTileIndex)
        {
            // Preset so each false return leaves tilePath null and exitTileIndex -1.
            tilePath = null;
            exitTileIndex = -1;
            int target = goalTileIndex;
            if (startMapId != goalMapId)
            {
                int nextMapId;
                // With allowDynamicPortals false the router is never asked, so any cross-map goal
                // fails.
                if (!allowDynamicPortals || !MapGraphRouter.TryGetNextMapId(mapSet, startMapId, goalMapId, out nextMapId))
                {
                    return false;
                }

                PortalLink exit = null;
                IReadOnlyList<PortalLink> links = portals.GetLinks(startMapId);
                // Takes the first link in list order whose target is the next map; a null list
                // leaves exit null.
                for (int i = 0; links != null && i < links.Count && exit == null; i++)
                {
                    if (links[i].GetTargetMapId() == nextMapId)
                    {
                        exit = links[i];
                    }
                }

                if (exit == null)
                {
                    return false;
                }

                // goalTileIndex is ignored here, and the search ends on the portal's source tile
                // instead.
                target = exit.GetSourceTileIndex();
                exitTileIndex = target;
            }

            IReadOnlyList<int> chainBlocks = mapSet.GetChainBlocks();
            // A null or empty chain list passes null rather than an empty set.
            HashSet<int> staticBlocked = chainBlocks == null || chainBlocks.Count == 0 ? null : new HashSet<int>(chainBlocks);
            HashSet<int> blocked = BlockedMerger.Merge(staticBlocked, DynamicBlockedBuilder.Build(mapData, engineHost, startTileIndex, target));
            GridNeighborProvider neighborProvider = new GridNeighborProvider(mapData, blocked);
            tilePath = PathFinder.FindPath(neighborProvider, mapData.GetWidth(), startTileIndex, target);
            return tilePath != null;
        }
    }
}

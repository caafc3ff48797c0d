/*
 * Picks the first map to enter when travelling between maps of a MapSet, using breadth-first
 * search over the portal list. Each PortalLink is a directed edge from its source map id to its
 * target map id. The search records a predecessor for each map it reaches, then walks back from
 * the target to the map reached directly from the source. Because BFS expands maps in order of hop
 * count, the result lies on a route with the fewest portal jumps.
 */
using System.Collections.Generic;
using Mage.Core.Map;

namespace Mage.Core.Navigation
{
    /// <summary>
    /// Строит следующий прыжок маршрута между картами проекта по динамическим переходам.
    /// </summary>
    internal static class MapGraphRouter
    {
        /// <summary>
        /// Находит следующую карту проекта на кратчайшем пути BFS от исходного map id к целевому.
        /// Возвращает false при отсутствии пути или при некорректном вызове.
        /// </summary>
        internal static bool TryGetNextMapId(MapSet mapSet, int sourceMapId, int targetMapId, out int nextMapId)
        {
            nextMapId = 0;
            if (mapSet == null)
            {
                return false;
            }

            // Ids of zero or below count as invalid. Equal ids also return false, because there is
            // no hop to take.
            if (sourceMapId <= 0 || targetMapId <= 0)
            {
                return false;
            }

            if (sourceMapId == targetMapId)
            {
                return false;
            }

            IReadOnlyList<PortalLink> portals = mapSet.GetPortals();
            if (portals == null || portals.Count == 0)
            {
                return false;
            }

            Queue<int> bfsQueue = new Queue<int>();
            Dictionary<int, int> predecessorByMapId = new Dictionary<int, int>();
            HashSet<int> visited = new HashSet<int>();

            visited.Add(sourceMapId);
            bfsQueue.Enqueue(sourceMapId);

            bool found = false;
            while (bfsQueue.Count > 0)
            {
                int current = bfsQueue.Dequeue();
                if (current == targetMapId)
                {
                    found = true;
                    break;
                }
                // Every dequeued map scans the whole portal list, so the cost grows with maps
                // times portals.
                for (int i = 0; i < portals.Count; i++)
                {
                    PortalLink link = portals[i];
                    if (link == null)
                    {
                        continue;
                    }
                    if (link.GetSourceMapId() != current)
                    {
                        continue;
                    }
                    int neighborMapId = link.GetTargetMapId();
                    // A map is marked visited when it is enqueued, so it keeps only its first
                    // predecessor, which is on a shortest route.
                    if (neighborMapId <= 0 || visited.Contains(neighborMapId))
                    {
                        continue;
                    }

                    visited.Add(neighborMapId);
                    predecessorByMapId[neighborMapId] = current;
                    bfsQueue.Enqueue(neighborMapId);
                }
            }
            if (!found)
            {
                return false;
            }
            // For example, with portals 1→2 and 2→5, source 1 and target 5, the predecessors are
            // {2:1, 5:2}. Step 5 has predecessor 2, so the walk moves to 2. Its predecessor is 1,
            // the source, so nextMapId is 2. A target linked straight from the source returns on
            // the first pass.
            int step = targetMapId;
            while (predecessorByMapId.TryGetValue(step, out int predecessor))
            {
                if (predecessor == sourceMapId)
                {
                    nextMapId = step;
                    return nextMapId > 0;
                }
                step = predecessor;
            }
            return false;
        }
    }
}

using System;
using System.Collections.Generic;

namespace Mage.Core.Navigation
{
    /// <summary>
    /// Реализация алгоритма A* поиска кратчайшего пути между индексами тайлов
    /// </summary>
    internal static class PathFinder
    {
        /// <summary>
        /// Ищет кратчайший путь A* от start до goal: единичная цена шага, манхэттенская эвристика.
        /// Возвращает индексы тайлов от start до goal или null, если цель недостижима.
        /// </summary>
        internal static List<int> FindPath(INeighborProvider neighborProvider, int width, int start, int goal)
        {
            EnsureInRange(neighborProvider, start, nameof(start));
            EnsureInRange(neighborProvider, goal, nameof(goal));
            int goalX;
            int goalY;
            TileProjector.ToCoordinates(width, goal, out goalX, out goalY);
            Dictionary<int, int> from = new Dictionary<int, int>();
            Dictionary<int, int> cost = new Dictionary<int, int>();
            HashSet<int> closed = new HashSet<int>();
            PriorityQueue<int, int> open = new PriorityQueue<int, int>();
            from[start] = -1;
            cost[start] = 0;
            open.Enqueue(start, 0);
            while (open.Count > 0)
            {
                int current = open.Dequeue();
                if (current == goal)
                {
                    return ReconstructPath(from, goal);
                }

                if (!closed.Add(current))
                {
                    continue;
                }

                int nextCost = cost[current] + 1;
                foreach (int neighbor in neighborProvider.A(current))
                {
                    int knownCost;
                    if (closed.Contains(neighbor) || (cost.TryGetValue(neighbor, out knownCost) && knownCost <= nextCost))
                    {
                        continue;
                    }

                    cost[neighbor] = nextCost;
                    from[neighbor] = current;
                    int x;
                    int y;
                    TileProjector.ToCoordinates(width, neighbor, out x, out y);
                    open.Enqueue(neighbor, nextCost + Math.Abs(x - goalX) + Math.Abs(y - goalY));
                }
            }

            return null;
        }

        /// <summary>
        /// Проверяет, что индекс тайла входит в область навигации провайдера
        /// </summary>
        private static void EnsureInRange(INeighborProvider neighborProvider, int tileIndex, string exceptionMessage)
        {
            // Valid indices run from 0 to neighborProvider.A() - 1. Anything else throws before
            // the search starts.
            if (tileIndex < 0 || tileIndex >= neighborProvider.A())
            {
                throw new ArgumentOutOfRangeException(exceptionMessage);
            }
        }

        /// <summary>
        /// Восстанавливает путь от целевого тайла назад к стартовому тайлу по таблице родителей
        /// </summary>
        private static List<int> ReconstructPath(Dictionary<int, int> from, int goal)
        {
            List<int> path = new List<int>();
            int tile = goal;
            // Either -1 or a missing parent entry ends the walk, so the start can be recorded
            // either way.
            while (tile != -1)
            {
                path.Add(tile);
                if (!from.TryGetValue(tile, out var parent))
                {
                    break;
                }
                tile = parent;
            }
            // Nodes are collected goal-first, and reversing gives the start-to-goal order that
            // TileProjector.ToDirections expects.
            path.Reverse();
            return path;
        }
    }
}

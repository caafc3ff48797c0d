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
            List<int> list = new List<int>();
            int i = goal;
            // Either -1 or a missing parent entry ends the walk, so the start can be recorded
            // either way.
            while (i != -1)
            {
                list.Add(i);
                if (!from.TryGetValue(i, out var value))
                {
                    break;
                }
                i = value;
            }
            // Nodes are collected goal-first, and reversing gives the start-to-goal order that
            // TileProjector.ToDirections expects.
            list.Reverse();
            return list;
        }
    }
}

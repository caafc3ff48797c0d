/*
 * Supplies the walkable neighbours of a tile for pathfinding over one MapData, using flat
 * row-major indices where index = y * width + x. It reads the current tile's direction mask from
 * the map and keeps only neighbours that lie inside the map. It also drops any neighbour whose
 * index is in the blocked set given to the constructor. PathFinder uses A() as the size of the
 * valid index range and A(int) as the edge list of a tile.
 */
using System;
using System.Collections.Generic;
using Mage.Core.Map;

namespace Mage.Core.Navigation
{
    /// <summary>
    /// Неперсистентный провайдер соседей для иерархического pathfinding
    /// </summary>
    internal sealed class GridNeighborProvider : INeighborProvider
    {
        /// <summary>
        /// Карта
        /// </summary>
        private readonly MapData map;
        /// <summary>
        /// Множество индексов заблокированных тайлов
        /// </summary>
        private readonly HashSet<int> blockedTiles;

        /// <summary>
        /// Инициализирует новый экземпляр провайдера соседей для переданной карты
        /// </summary>
        internal GridNeighborProvider(MapData map, HashSet<int> blockedSet)
        {
            // A null map is rejected here, so the query methods can call map members without
            // checks; a null blocked set is allowed and means nothing is blocked.
            if (map == null)
            {
                throw new ArgumentNullException(new string(new[]
                {
                    (char)(0x12u ^ 0x7F),
                    (char)(0x14u ^ 0x75),
                    (char)(0x51u ^ 0x21)
                }));
            }

            this.map = map;
            // The caller's set is kept by reference, not copied, so later changes to it are seen
            // by later neighbour queries.
            this.blockedTiles = blockedSet;
        }

        /// <summary>
        /// Общее количество тайлов на карте
        /// </summary>
        public int A()
        {
            // Tile count, for example 80 on a 10 by 8 map, so valid indices run from 0 to 79.
            return this.map.GetWidth() * this.map.GetHeight();
        }

        /// <summary>
        /// Возвращает допустимых соседей тайла с учетом блокировок и границ карты
        /// </summary>
        public IEnumerable<int> A(int tileIndex)
        {
            int width = this.map.GetWidth();
            int height = this.map.GetHeight();
            // An out-of-range index gives an empty sequence instead of an exception.
            if (tileIndex < 0 || tileIndex >= width * height)
            {
                yield break;
            }

            int x = tileIndex % width;
            int y = tileIndex / width;
            // Bit 1 is down (y + 1), 2 is left (x - 1), 4 is right (x + 1) and 8 is up (y - 1),
            // the same layout TileNode uses. Neighbours are yielded in that order. Only this
            // tile's mask decides a move; the neighbour's own mask is not read.
            int mask = this.map.GetDirectionMask(x, y);
            if ((mask & 1) != 0)
            {
                int neighborY = y + 1;
                // The edge check still applies when the bit is set. For example, on width 10, tile
                // 25 is (5,2) and its down neighbour is 35.
                if (neighborY < height)
                {
                    int neighborIndex = neighborY * width + x;
                    if (this.blockedTiles == null || !this.blockedTiles.Contains(neighborIndex))
                    {
                        yield return neighborIndex;
                    }
                }
            }

            if ((mask & 2) != 0)
            {
                int neighborX = x - 1;
                if (neighborX >= 0)
                {
                    int neighborIndex = y * width + neighborX;
                    if (this.blockedTiles == null || !this.blockedTiles.Contains(neighborIndex))
                    {
                        yield return neighborIndex;
                    }
                }
            }

            if ((mask & 4) != 0)
            {
                int neighborX = x + 1;
                if (neighborX < width)
                {
                    int neighborIndex = y * width + neighborX;
                    if (this.blockedTiles == null || !this.blockedTiles.Contains(neighborIndex))
                    {
                        yield return neighborIndex;
                    }
                }
            }

            if ((mask & 8) != 0)
            {
                int neighborY = y - 1;
                if (neighborY >= 0)
                {
                    int neighborIndex = neighborY * width + x;
                    if (this.blockedTiles == null || !this.blockedTiles.Contains(neighborIndex))
                    {
                        yield return neighborIndex;
                    }
                }
            }
        }
    }
}

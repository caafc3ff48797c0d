namespace Mage.Core.Map
{
    /// <summary>
    /// Row-major grid of tiles. A tile's flat index is y * width + x, the same formula used by
    /// TileProjector, GridNeighborProvider and DynamicBlockedBuilder, so changing the layout here
    /// means changing it there too.
    /// </summary>
    internal sealed class MapData
    {
        private readonly TileNode[] tiles;
        private readonly string name;
        private readonly int width;
        private readonly int height;

        /// <summary>
        /// Создаёт карту с тайлом на каждый индекс и его маской направлений.
        /// </summary>
        /// <param name="name">Имя карты.</param>
        /// <param name="width">Ширина карты в тайлах.</param>
        /// <param name="height">Высота карты в тайлах.</param>
        /// <param name="directionMasks">Маски направлений тайлов по индексу.</param>
        internal MapData(string name, int width, int height, int[] directionMasks)
        {
            this.name = name;
            this.width = width;
            this.height = height;
            this.tiles = new TileNode[width * height];
            for (int index = 0; index < this.tiles.Length; index++)
            {
                TileNode tileNode = new TileNode(index % width, index / width);
                tileNode.ApplyDirectionMask(directionMasks[index]);
                this.tiles[index] = tileNode;
            }
        }

        internal string GetName()
        {
            return name;
        }

        internal int GetWidth()
        {
            return width;
        }

        internal int GetHeight()
        {
            return height;
        }

        /// <summary>
        /// Проверяет, находятся ли переданные координаты в пределах карты.
        /// </summary>
        /// <param name="x">Координата X.</param>
        /// <param name="y">Координата Y.</param>
        /// <returns>True, если координаты корректны, иначе false.</returns>
        internal bool IsInBounds(int x, int y)
        {
            // Bounds are half-open: valid x is 0 to width - 1 and valid y is 0 to height - 1.
            if (x < 0 || x >= this.GetWidth())
            {
                return false;
            }
            if (y < 0)
            {
                return false;
            }

            return y < this.GetHeight();
        }

        /// <summary>
        /// Преобразует двумерные координаты в одномерный индекс массива.
        /// </summary>
        /// <param name="x">X-координата тайла.</param>
        /// <param name="y">Y-координата тайла.</param>
        /// <returns>Одномерный индекс для доступа к массиву.</returns>
        internal int ToIndex(int x, int y)
        {
            // There is no bounds check, so an x past the edge wraps into the next row. For
            // example, with width 10, (12, 0) gives index 12, which is tile (2, 1).
            return y * this.GetWidth() + x;
        }

        /// <summary>
        /// Преобразует одномерный индекс массива в двумерные координаты.
        /// </summary>
        /// <param name="index">Одномерный индекс в массиве тайлов.</param>
        /// <param name="x">X-координата тайла.</param>
        /// <param name="y">Y-координата тайла.</param>
        /// <returns>True, если индекс корректен, иначе false.</returns>
        internal bool TryGetCoordinates(int index, out int x, out int y)
        {
            x = 0;
            y = 0;
            // The range is checked against width * height, not tiles.Length as in GetTileByIndex.
            if (index < 0 || index >= this.GetWidth() * this.GetHeight())
            {
                return false;
            }

            // This is the inverse of ToIndex: with width 10, index 23 gives x = 3 and y = 2.
            x = index % this.GetWidth();
            y = index / this.GetWidth();
            return true;
        }

        /// <summary>
        /// Возвращает тайл карты по заданным координатам.
        /// </summary>
        /// <param name="x">X-координата.</param>
        /// <param name="y">Y-координата.</param>
        /// <returns>Тайл (TileNode) или null, если координаты вне карты.</returns>
        internal TileNode GetTile(int x, int y)
        {
            // The bounds check stops ToIndex from wrapping, so an x past the right edge returns
            // null instead of a tile on the next row.
            if (!this.IsInBounds(x, y))
            {
                return null;
            }

            return this.tiles[this.ToIndex(x, y)];
        }

        /// <summary>
        /// Возвращает тайл карты по его линейному индексу в массиве.
        /// </summary>
        /// <param name="index">Индекс в массиве тайлов.</param>
        /// <returns>Тайл (TileNode) или null, если индекс вне диапазона.</returns>
        internal TileNode GetTileByIndex(int index)
        {
            if (index < 0 || index >= this.tiles.Length)
            {
                return null;
            }
            return this.tiles[index];
        }

        /// <summary>
        /// Возвращает битовую маску доступных направлений для тайла.
        /// </summary>
        /// <param name="x">Координата X тайла.</param>
        /// <param name="y">Координата Y тайла.</param>
        /// <returns>Битовая маска направлений или 0, если координаты некорректны.</returns>
        internal int GetDirectionMask(int x, int y)
        {
            TileNode tileNode = this.GetTile(x, y);
            // Coordinates outside the map report 0, meaning no direction is open, so the neighbour
            // search treats them as dead ends.
            if (tileNode == null)
            {
                return 0;
            }

            return tileNode.GetDirectionMask();
        }

        /// <summary>
        /// Устанавливает доступные направления для тайла по его координатам.
        /// </summary>
        /// <param name="x">Координата X тайла.</param>
        /// <param name="y">Координата Y тайла.</param>
        /// <param name="mask">Битовая маска направлений.</param>
        internal void SetDirectionMask(int x, int y, int mask)
        {
            TileNode tileNode = this.GetTile(x, y);
            // Writes outside the map are ignored without any error.
            if (tileNode == null)
            {
                return;
            }

            tileNode.SetDirectionMask(mask);
        }
    }
}

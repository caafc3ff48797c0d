using System.Collections.Generic;

namespace Mage.Core.Navigation
{
    /// <summary>
    /// Утилита проекции координат тайлов карты в плоский индекс
    /// </summary>
    internal static class TileProjector
    {
        /// <summary>
        /// Преобразует координаты тайла в индекс
        /// </summary>
        internal static int ToIndex(int width, int x, int y)
        {
            // Row-major, the same as MapData.ToIndex, with no bounds check.
            return y * width + x;
        }

        /// <summary>
        /// Раскладывает плоский индекс в пару координат тайла
        /// </summary>
        internal static void ToCoordinates(int width, int tileIndex, out int x, out int y)
        {
            // width must be positive. A negative index gives negative coordinates.
            x = tileIndex % width;
            y = tileIndex / width;
        }

        /// <summary>
        /// Преобразует последовательность индексов тайлов в последовательность шагов на 4 направления
        /// </summary>
        internal static List<Direction> ToDirections(int width, List<int> tilePath)
        {
            if (tilePath == null)
            {
                return null;
            }

            // A path of zero or one tile has no steps, so it returns an empty list, not null.
            if (tilePath.Count < 2)
            {
                return new List<Direction>();
            }

            List<Direction> steps = new List<Direction>(tilePath.Count - 1);
            for (int i = 1; i < tilePath.Count; i++)
            {
                int tileIndex = tilePath[i - 1];
                int nextTileIndex = tilePath[i];
                int x;
                int y;
                ToCoordinates(width, tileIndex, out x, out y);
                int nextX;
                int nextY;
                ToCoordinates(width, nextTileIndex, out nextX, out nextY);
                // Consecutive tiles must be adjacent. Any other pair produces Direction.None for
                // that step.
                steps.Add(GetDirection(x, y, nextX, nextY));
            }

            return steps;
        }

        /// <summary>
        /// Определяет сторону света по координатам текущего и следующего тайлов пути
        /// </summary>
        private static Direction GetDirection(int x, int y, int nextX, int nextY)
        {
            // Up decreases y, matching bit 8 in GridNeighborProvider.
            if (nextX == x && nextY == y - 1)
            {
                return Direction.Up;
            }

            if (nextX == x + 1 && nextY == y)
            {
                return Direction.Right;
            }

            if (nextX == x && nextY == y + 1)
            {
                return Direction.Down;
            }

            if (nextX == x - 1 && nextY == y)
            {
                return Direction.Left;
            }

            return Direction.None;
        }
    }
}

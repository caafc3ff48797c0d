namespace Mage.Core.Map
{
    /// <summary>
    /// Представляет тайл карты с координатами и доступностью по направлениям.
    /// </summary>
    internal sealed class TileNode
    {
        private readonly int x;
        private readonly int y;
        /// <summary>
        /// Only the direction flags can change. The coordinates are fixed at construction, which
        /// keeps Equals and GetHashCode stable while a tile sits in a hash set.
        /// </summary>
        private bool canGoUp;
        private bool canGoRight;
        private bool canGoDown;
        private bool canGoLeft;

        /// <summary>
        /// Возвращает координату X тайла на карте.
        /// </summary>
        /// <returns>Координата X тайла на карте.</returns>
        internal int GetX()
        {
            return this.x;
        }

        /// <summary>
        /// Возвращает координату Y тайла на карте.
        /// </summary>
        /// <returns>Координата Y тайла на карте.</returns>
        internal int GetY()
        {
            return this.y;
        }

        internal bool CanGoUp()
        {
            return this.canGoUp;
        }

        private void SetCanGoUp(bool value)
        {
            this.canGoUp = value;
        }

        internal bool CanGoRight()
        {
            return this.canGoRight;
        }

        private void SetCanGoRight(bool value)
        {
            this.canGoRight = value;
        }

        internal bool CanGoDown()
        {
            return this.canGoDown;
        }

        private void SetCanGoDown(bool value)
        {
            this.canGoDown = value;
        }

        internal bool CanGoLeft()
        {
            return this.canGoLeft;
        }

        private void SetCanGoLeft(bool value)
        {
            this.canGoLeft = value;
        }

        /// <summary>
        /// Конструктор тайла с координатами.
        /// </summary>
        /// <param name="x">Координата X тайла на карте.</param>
        /// <param name="y">Координата Y тайла на карте.</param>
        internal TileNode(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Устанавливает доступность по направлениям из битовой маски.
        /// </summary>
        /// <param name="mask">Битовая маска направлений.</param>
        internal void ApplyDirectionMask(int mask)
        {
            // Mask bits are 1 = down, 2 = left, 4 = right and 8 = up, the same mapping as
            // GetDirectionMask and GridNeighborProvider. Higher bits are ignored: 0x15 opens down
            // and right only.
            this.SetCanGoDown((mask & 1) != 0);
            this.SetCanGoLeft((mask & 2) != 0);
            this.SetCanGoRight((mask & 4) != 0);
            this.SetCanGoUp((mask & 8) != 0);
        }

        /// <summary>
        /// Возвращает битовую маску доступных направлений для данного тайла.
        /// </summary>
        /// <returns>Битовая маска направлений.</returns>
        internal int GetDirectionMask()
        {
            // Round-trips with SetDirectionMask for values 0 to 15. For example, up plus left
            // gives 8 | 2 = 10.
            int mask = 0;
            if (this.CanGoDown())
            {
                mask |= 1;
            }

            if (this.CanGoLeft())
            {
                mask |= 2;
            }

            if (this.CanGoRight())
            {
                mask |= 4;
            }

            if (this.CanGoUp())
            {
                mask |= 8;
            }

            return mask;
        }

        /// <summary>
        /// Устанавливает доступность по направлениям из битовой маски.
        /// </summary>
        /// <param name="mask">Битовая маска направлений.</param>
        internal void SetDirectionMask(int mask)
        {
            // Same effect as ApplyDirectionMask.
            this.SetCanGoDown((mask & 1) != 0);
            this.SetCanGoLeft((mask & 2) != 0);
            this.SetCanGoRight((mask & 4) != 0);
            this.SetCanGoUp((mask & 8) != 0);
        }

        /// <summary>
        /// Проверяет равенство текущего тайла другому тайлу по координатам.
        /// </summary>
        /// <param name="other">Другой тайл для сравнения.</param>
        /// <returns>True, если координаты совпадают, иначе false.</returns>
        public bool Equals(TileNode other)
        {
            // Equality compares coordinates only and ignores direction flags. Two tiles at one
            // position are equal even with different masks.
            if ((object)other == null)
            {
                return false;
            }

            if (this.GetX() == other.GetX())
            {
                return this.GetY() == other.GetY();
            }

            return false;
        }

        /// <summary>
        /// Сравнивает текущий объект с другим на равенство по координатам.
        /// </summary>
        /// <param name="obj">Объект для сравнения.</param>
        /// <returns>True, если объект является TileNode с такими же координатами, иначе false.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as TileNode);
        }

        /// <summary>
        /// Сравнивает два объекта TileNode на равенство по координатам.
        /// </summary>
        /// <param name="left">Левый операнд.</param>
        /// <param name="right">Правый операнд.</param>
        /// <returns>True, если координаты объектов совпадают, иначе false.</returns>
        public static bool operator ==(TileNode left, TileNode right)
        {
            // Checking references first also makes null == null true.
            if ((object)left == (object)right)
            {
                return true;
            }

            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            if (left.GetX() == right.GetX())
            {
                return left.GetY() == right.GetY();
            }

            return false;
        }

        /// <summary>
        /// Проверяет неравенство двух объектов TileNode по координатам.
        /// </summary>
        /// <param name="left">Левый операнд.</param>
        /// <param name="right">Правый операнд.</param>
        /// <returns>True, если координаты объектов не совпадают, иначе false.</returns>
        public static bool operator !=(TileNode left, TileNode right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Вычисляет хэш-код объекта на основе координат.
        /// </summary>
        /// <returns>Хэш-код объекта.</returns>
        public override int GetHashCode()
        {
            // The hash depends only on coordinates, so it stays consistent with Equals. For
            // example, (1, 2) gives (527 + 1) * 31 + 2 = 16370.
            return (17 * 31 + this.GetX()) * 31 + this.GetY();
        }

        /// <summary>
        /// Кодирует координаты тайла (X и Y) в одно 32-битное целое.
        /// </summary>
        /// <returns>32-битное целое: старшие 16 битов — Y, младшие 16 битов — X.</returns>
        internal int PackCoordinates()
        {
            // Coordinates must fit in 16 bits. x is masked to its low 16 bits, but y is shifted
            // unmasked. For example, (3, 2) gives 0x00020003 = 131075.
            return (this.GetY() << 16) | (this.GetX() & 0xFFFF);
        }
    }
}

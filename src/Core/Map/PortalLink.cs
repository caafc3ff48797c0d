namespace Mage.Core.Map
{
    /// <summary>
    /// Внутренняя модель динамического перехода между картами проекта.
    /// </summary>
    internal sealed class PortalLink
    {
        /// <summary>
        /// Идентификатор карты, на исходном тайле которой расположен переход.
        /// </summary>
        private readonly int sourceMapId;
        /// <summary>
        /// Индекс тайла, на котором расположен переход на исходной карте проекта.
        /// </summary>
        private readonly int sourceTileIndex;
        /// <summary>
        /// Идентификатор карты, на которую ведёт переход.
        /// </summary>
        private readonly int targetMapId;

        /// <summary>
        /// Создаёт переход с тайла sourceTileIndex исходной карты на целевую карту.
        /// </summary>
        /// <param name="sourceMapId">Идентификатор исходной карты.</param>
        /// <param name="sourceTileIndex">Индекс тайла перехода на исходной карте.</param>
        /// <param name="targetMapId">Идентификатор целевой карты.</param>
        internal PortalLink(int sourceMapId, int sourceTileIndex, int targetMapId)
        {
            this.sourceMapId = sourceMapId;
            this.sourceTileIndex = sourceTileIndex;
            this.targetMapId = targetMapId;
        }

        /// <summary>
        /// A link is one-way, from source map to target map, and MapGraphRouter follows it only in
        /// that direction. A return trip needs its own link.
        /// </summary>
        internal int GetSourceMapId()
        {
            return sourceMapId;
        }

        internal int GetSourceTileIndex()
        {
            return sourceTileIndex;
        }

        internal int GetTargetMapId()
        {
            return targetMapId;
        }
    }
}

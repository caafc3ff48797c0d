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
        /// Координата X тайла, на котором расположен переход на исходной карте проекта.
        /// </summary>
        private readonly int sourceX;
        /// <summary>
        /// Идентификатор карты, на которую ведёт переход.
        /// </summary>
        private readonly int targetMapId;

        /// <summary>
        /// Создаёт переход с тайла sourceX исходной карты на целевую карту.
        /// </summary>
        /// <param name="sourceMapId">Идентификатор исходной карты.</param>
        /// <param name="sourceX">Индекс тайла перехода на исходной карте.</param>
        /// <param name="targetMapId">Идентификатор целевой карты.</param>
        internal PortalLink(int sourceMapId, int sourceX, int targetMapId)
        {
            this.sourceMapId = sourceMapId;
            this.sourceX = sourceX;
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

        internal int GetSourceX()
        {
            return sourceX;
        }

        internal int GetTargetMapId()
        {
            return targetMapId;
        }
    }
}

using System.Collections.Generic;

namespace Mage.MapPack
{
    /// <summary>
    /// Описание набора карт: псевдонимы, имена карт по id и цепочка соседних карт.
    /// </summary>
    internal sealed class MapSetDefinition
    {
        /// <summary>
        /// Идентификаторы карт по псевдониму; сравнение имён задаёт сам словарь.
        /// </summary>
        internal Dictionary<string, int> MapIdByAlias { get; set; }

        /// <summary>
        /// Имена карт по идентификатору.
        /// </summary>
        internal Dictionary<int, string> MapNamesById { get; set; }

        /// <summary>
        /// Идентификаторы карт цепочки по порядку.
        /// </summary>
        internal List<int> ChainMapIds { get; set; }

        /// <summary>
        /// Возвращает соседнюю карту цепочки: следующую при forward, иначе предыдущую.
        /// False на концах цепочки и для карты вне цепочки.
        /// </summary>
        internal bool TryGetNextMapId(int mapId, bool forward, out int nextMapId)
        {
            nextMapId = 0;
            int index = this.ChainMapIds == null ? -1 : this.ChainMapIds.IndexOf(mapId);
            if (index < 0)
            {
                return false;
            }

            int nextIndex = forward ? index + 1 : index - 1;
            if (nextIndex < 0 || nextIndex >= this.ChainMapIds.Count)
            {
                return false;
            }

            nextMapId = this.ChainMapIds[nextIndex];
            return true;
        }
    }
}

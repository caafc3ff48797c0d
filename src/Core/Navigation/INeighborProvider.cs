using System.Collections.Generic;

namespace Mage.Core.Navigation
{
    /// <summary>
    /// Источник графа для поиска пути: число тайлов и соседи тайла.
    /// </summary>
    internal interface INeighborProvider
    {
        /// <summary>
        /// Общее количество тайлов; допустимые индексы от 0 до A() - 1.
        /// </summary>
        int A();

        /// <summary>
        /// Возвращает тайлы, в которые можно шагнуть из данного тайла.
        /// </summary>
        IEnumerable<int> A(int tileIndex);
    }
}

using System.Collections.Generic;

namespace Mage.Core.Navigation
{
    /// <summary>
    /// Служебный класс для объединения статических и динамических блокировок карты
    /// </summary>
    internal static class BlockedMerger
    {
        /// <summary>
        /// Возвращает набор индексов тайлов, заблокированных для навигации: union статических и переданных динамических.
        /// Если оба входных набора равны null, возвращает null.
        /// </summary>
        internal static HashSet<int> Merge(HashSet<int> staticBlocked, HashSet<int> dynamicBlocked)
        {
            // Null means no blocking to GridNeighborProvider, so that meaning is kept when neither
            // set exists.
            if (staticBlocked == null && dynamicBlocked == null)
            {
                return null;
            }

            // A new set is always built, so neither input set is modified.
            HashSet<int> result = new HashSet<int>();
            if (staticBlocked != null)
            {
                foreach (int index in staticBlocked)
                {
                    result.Add(index);
                }
            }

            if (dynamicBlocked != null)
            {
                foreach (int index in dynamicBlocked)
                {
                    result.Add(index);
                }
            }

            return result;
        }

        /// <summary>
        /// Объединяет динамические блокировки в навигационный набор.
        /// Добавляет все индексы из additional в merged, если оба множества не равны null.
        /// </summary>
        internal static void MergeInto(HashSet<int> merged, HashSet<int> additional)
        {
            // Nothing is added when merged is null, so a caller that needs the additions must
            // create the set first.
            if (merged == null || additional == null)
            {
                return;
            }

            foreach (int index in additional)
            {
                merged.Add(index);
            }
        }
    }
}

using System.Collections.Generic;
using Mage.Core.Map;

namespace Mage.Core.Navigation
{
    /// <summary>
    /// Построитель динамических блокировок NPC и GM для навигации на текущей карте
    /// </summary>
    internal static class DynamicBlockedBuilder
    {
        /// <summary>
        /// Возвращает тайлы карты, занятые NPC и GM, кроме тайлов источника и цели, или null, если таких нет
        /// </summary>
        internal static HashSet<int> Build(MapData map, A.V engineHost, int sourceIndex, int targetIndex)
        {
            HashSet<int> dynamicBlocked = null;
            AddNpcTiles(map, engineHost, sourceIndex, targetIndex, ref dynamicBlocked);
            AddGmTiles(map, engineHost, sourceIndex, targetIndex, ref dynamicBlocked);
            return dynamicBlocked;
        }

        /// <summary>
        /// Добавляет тайлы NPC в множество динамических блокировок, исключая тайлы источника и цели
        /// </summary>
        private static void AddNpcTiles(MapData map, A.V engineHost, int sourceIndex, int targetIndex, ref HashSet<int> dynamicBlocked)
        {
            // With no character list there is nothing to add.
            if (engineHost.b() == null)
            {
                return;
            }

            int width = map.GetWidth();
            int height = map.GetHeight();
            foreach (A.X npc in engineHost.b())
            {
                if (npc != null)
                {
                    int x = npc.A();
                    int y = npc.a();
                    // Characters outside the map are skipped rather than wrapped into another row
                    // by the index formula.
                    if (x >= 0 && x < width && y >= 0 && y < height)
                    {
                        int index = y * width + x;
                        // Start and goal tiles are never blocked, so a character standing on
                        // either one does not make the path impossible.
                        if (index != sourceIndex && index != targetIndex)
                        {
                            // The set is created only when the first tile is added, so it stays
                            // null if nothing is added. The ref parameter lets the caller see the
                            // new set.
                            if (dynamicBlocked == null)
                            {
                                dynamicBlocked = new HashSet<int>();
                            }

                            dynamicBlocked.Add(index);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Добавляет тайлы GM в множество динамических блокировок, исключая тайлы источника и цели
        /// </summary>
        private static void AddGmTiles(MapData map, A.V engineHost, int sourceIndex, int targetIndex, ref HashSet<int> dynamicBlocked)
        {
            // Applies the same rules as AddNpcTiles to the list from engineHost.C().
            if (engineHost.C() == null)
            {
                return;
            }

            int width = map.GetWidth();
            int height = map.GetHeight();
            foreach (A.w gm in engineHost.C())
            {
                if (gm != null)
                {
                    int x = gm.A();
                    int y = gm.a();
                    if (x >= 0 && x < width && y >= 0 && y < height)
                    {
                        int index = y * width + x;
                        if (index != sourceIndex && index != targetIndex)
                        {
                            if (dynamicBlocked == null)
                            {
                                dynamicBlocked = new HashSet<int>();
                            }

                            dynamicBlocked.Add(index);
                        }
                    }
                }
            }
        }
    }
}

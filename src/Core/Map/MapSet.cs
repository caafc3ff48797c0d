using System;
using System.Collections.Generic;
using Mage.MapPack;

namespace Mage.Core.Map
{
    /// <summary>
    /// Внутренняя модель набора карт проекта, зарегистрированная под канонической выбранной папкой.
    /// </summary>
    internal sealed class MapSet
    {
        /// <summary>
        /// Каноническая абсолютная папка набора карт.
        /// С этой папкой ассоциированы все карты проекта, загруженные для данного набора.
        /// </summary>
        private readonly string rootFolder;
        /// <summary>
        /// Каноническая цепочка соседних карт проекта.
        /// </summary>
        private readonly int chainId;
        /// <summary>
        /// Только для чтения копия блокировок цепочки проекта.
        /// </summary>
        private readonly IReadOnlyList<int> chainBlocks;
        /// <summary>
        /// Только для чтения массив динамических порталов между картами проекта.
        /// </summary>
        private readonly IReadOnlyList<PortalLink> portals;
        /// <summary>
        /// Реестр загруженных карт проекта по id.
        /// </summary>
        private readonly Dictionary<int, MapData> mapsById;
        /// <summary>
        /// Идентификаторы карт по имени.
        /// </summary>
        private readonly Dictionary<string, int> mapIdsByName;
        /// <summary>
        /// Supplies the aliases, the names by id and the chain stepping used below.
        /// </summary>
        private readonly MapSetDefinition definition;

        /// <summary>
        /// Создаёт набор карт; списки блокировок и порталов копируются только для чтения.
        /// </summary>
        internal MapSet(string rootFolder, int chainId, IEnumerable<int> chainBlocks, IEnumerable<PortalLink> portals, Dictionary<int, MapData> mapsById, MapSetDefinition definition)
        {
            this.rootFolder = rootFolder;
            this.chainId = chainId;
            this.chainBlocks = new List<int>(chainBlocks).AsReadOnly();
            this.portals = new List<PortalLink>(portals).AsReadOnly();
            this.mapsById = mapsById;
            this.definition = definition;
            this.mapIdsByName = MapSet.BuildMapIdsByName(mapsById, definition);
        }

        internal string GetRootFolder()
        {
            return rootFolder;
        }

        internal int GetChainId()
        {
            return chainId;
        }

        internal IReadOnlyList<int> GetChainBlocks()
        {
            return chainBlocks;
        }

        internal IReadOnlyList<PortalLink> GetPortals()
        {
            return portals;
        }

        internal MapSetDefinition GetDefinition()
        {
            return definition;
        }

        /// <summary>
        /// Пытается получить карту проекта по идентификатору.
        /// </summary>
        /// <param name="mapId">Идентификатор карты (номер).</param>
        /// <param name="map">Найденная карта или null, если карта с таким id отсутствует.</param>
        /// <returns>True, если карта найдена; иначе false.</returns>
        internal bool TryGetMap(int mapId, out MapData map)
        {
            return this.mapsById.TryGetValue(mapId, out map);
        }

        /// <summary>
        /// Пытается определить идентификатор карты по её имени
        /// </summary>
        /// <param name="mapName">Имя карты для поиска.</param>
        /// <param name="mapId">Найденный ID карты или 0, если карта не найдена.</param>
        /// <returns>True, если карта с таким именем найдена; иначе false.</returns>
        internal bool TryGetMapId(string mapName, out int mapId)
        {
            mapId = 0;
            // Null, empty or whitespace-only names never match. Other names are trimmed before
            // lookup.
            if (string.IsNullOrWhiteSpace(mapName))
            {
                return false;
            }

            string trimmedName = mapName.Trim();
            // Aliases are checked before map names, so an alias equal to a real map's name
            // resolves to the alias target.
            if (this.definition.MapIdByAlias != null && this.definition.MapIdByAlias.TryGetValue(trimmedName, out mapId))
            {
                return true;
            }
            // Name lookup ignores case because the dictionary is built with OrdinalIgnoreCase.
            // Alias lookup uses whatever comparer MapIdByAlias has.
            return this.mapIdsByName.TryGetValue(trimmedName, out mapId);
        }

        /// <summary>
        /// Пытается получить карту по имени.
        /// </summary>
        /// <param name="mapName">Имя карты.</param>
        /// <param name="map">Найденная карта или null, если карта не найдена.</param>
        /// <returns>True, если карта найдена; иначе false.</returns>
        internal bool TryGetMap(string mapName, out MapData map)
        {
            map = null;
            int mapId;
            if (!this.TryGetMapId(mapName, out mapId))
            {
                return false;
            }

            return this.TryGetMap(mapId, out map);
        }

        /// <summary>
        /// Пытается получить идентификатор карты по имени и саму карту.
        /// </summary>
        /// <param name="mapName">Имя карты.</param>
        /// <param name="mapId">Найденный идентификатор карты или 0, если карта не найдена.</param>
        /// <param name="map">Найденная карта или null, если карта не найдена.</param>
        /// <returns>True, если карта найдена; иначе false.</returns>
        internal bool TryGetMap(string mapName, out int mapId, out MapData map)
        {
            map = null;
            // If the name resolves but that map is not loaded, this returns false while mapId
            // still holds the resolved id.
            if (!this.TryGetMapId(mapName, out mapId))
            {
                return false;
            }

            return this.TryGetMap(mapId, out map);
        }

        internal bool TryGetNextMapId(int mapId, bool forward, out int nextMapId)
        {
            // Order along the chain comes from MapSetDefinition, not from portals.
            return this.definition.TryGetNextMapId(mapId, forward, out nextMapId);
        }

        private static Dictionary<string, int> BuildMapIdsByName(Dictionary<int, MapData> maps, MapSetDefinition setDefinition)
        {
            // Names compare case-insensitively, so "Town" and "town" share one id.
            Dictionary<string, int> result = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            if (setDefinition.MapNamesById != null) 
            {
                foreach (KeyValuePair<int, string> entry in setDefinition.MapNamesById)
                {
                    int mapId = entry.Key;
                    string mapName = (entry.Value ?? string.Empty).Trim();
                    // On duplicate names the first entry wins, and later ids with that name are
                    // dropped without error. Blank names are skipped.
                    if (mapName.Length != 0 && !result.ContainsKey(mapName))
                    {
                        result.Add(mapName, mapId);
                    }
                }
            }
            // Definition names were added first, so they take priority. Names from loaded maps
            // only fill gaps.
            foreach (KeyValuePair<int, MapData> pair in maps)
            {
                int loadedMapId = pair.Key;
                MapData map = pair.Value;
                // Null map entries are skipped.
                if (map == null)
                {
                    continue;
                }
                string loadedName = (map.GetName() ?? string.Empty).Trim();
                if (loadedName.Length != 0 && !result.ContainsKey(loadedName))
                {
                    result.Add(loadedName, loadedMapId);
                }
            }
            return result;
        }
    }
}

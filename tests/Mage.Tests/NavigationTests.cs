/*
 * Exercises navigation and map lookups on small hand-built maps. Masks use 1 for down, 2 for left,
 * 4 for right and 8 for up, and tiles are numbered y * width + x, so on a 3-wide map tile 4 is (1,
 * 1). The helpers build all-open maps, a MapSet with empty defaults and a host with NPCs only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mage.Core.Map;
using Mage.Core.Navigation;
using Mage.MapPack;
using Xunit;

namespace Mage.Tests
{
    public class NavigationTests
    {
        /// <summary>
        /// All four sides open: 1 + 2 + 4 + 8.
        /// </summary>
        private const int Open = 15;

        private static MapData OpenMap(string name, int width, int height)
        {
            return new MapData(name, width, height, Enumerable.Repeat(Open, width * height).ToArray());
        }

        private static MapSet MakeSet(Dictionary<int, MapData> maps, List<PortalLink> portals, List<int> chainBlocks = null, MapSetDefinition definition = null)
        {
            return new MapSet("maps", 1, chainBlocks ?? new List<int>(), portals, maps, definition ?? new MapSetDefinition());
        }

        /// <summary>
        /// Each tuple becomes an NPC at that x, y, and the GM list stays empty.
        /// </summary>
        private static A.V Host(params (int X, int Y)[] npcs)
        {
            return new A.V(npcs.Select(p => new A.X(p.X, p.Y)).ToList(), new List<A.w>());
        }

        [Fact]
        public void PathOnOneMapGoesAroundNpcAndGmThroughAllOverloads()
        {
            // 3 x 3 open map: an NPC at (1, 0) and a GM at (1, 1) leave only the bottom row; NPCs on
            // the start and goal tiles block nothing.
            MapData map = OpenMap("Town", 3, 3);
            MapSet set = MakeSet(new Dictionary<int, MapData> { { 1, map } }, new List<PortalLink>());
            // The NPCs at (0, 0) and (2, 0) stand on the start and goal tiles.
            A.V host = new A.V(new List<A.X> { new A.X(1, 0), new A.X(0, 0), new A.X(2, 0) }, new List<A.w> { new A.w(1, 1) });

            Assert.True(Navigator.FindPath(map, set, host, 1, 0, 1, 2, false, false, out List<int> tiles, out int exit));
            // Tiles 1 and 4 are taken, so the path drops to row 2: down through 3 and 6, right
            // through 7 and 8, then up through 5 to 2.
            Assert.Equal(new[] { 0, 3, 6, 7, 8, 5, 2 }, tiles);
            Assert.Equal(-1, exit);
            Direction[] expected = { Direction.Down, Direction.Down, Direction.Right, Direction.Right, Direction.Up, Direction.Up };
            // The Direction overload and the one taking a prebuilt PortalIndex must give the steps
            // of that same path.
            Assert.True(Navigator.FindPath(map, set, host, 1, 0, 1, 2, false, false, out List<Direction> steps, out exit));
            Assert.Equal(expected, steps);
            Assert.True(Navigator.FindPath(map, set, host, 1, 0, 1, 2, false, false, new PortalIndex(set), out steps, out exit));
            Assert.Equal(expected, steps);
        }

        [Fact]
        public void PathKeepsToOpenSidesSoWallsAndOneWayTilesAreHonoured()
        {
            // 3 x 2: tile 1 has no left side (one-way from 0) and a wall lies between tiles 1 and 4.
            int[] masks = Enumerable.Repeat(Open, 6).ToArray();
            // Tile 1 loses its left and down sides, and tile 4 loses its up side.
            masks[1] = Open & ~2 & ~1;
            masks[4] = Open & ~8;
            MapData map = new MapData("Town", 3, 2, masks);
            MapSet set = MakeSet(new Dictionary<int, MapData> { { 1, map } }, new List<PortalLink>());

            Assert.True(Navigator.FindPath(map, set, Host(), 1, 0, 1, 1, false, false, out List<int> tiles, out _));
            // 0 -> 1 is expected although tile 1 has no left side, so only the side of the tile
            // being left counts.
            Assert.Equal(new[] { 0, 1 }, tiles);
            Assert.True(Navigator.FindPath(map, set, Host(), 1, 1, 1, 0, false, false, out tiles, out _));
            // From 1 the left and down sides are shut, so the path goes through 2, down to 5, and
            // along row 1 to 3 before rising to 0.
            Assert.Equal(new[] { 1, 2, 5, 4, 3, 0 }, tiles);
        }

        [Fact]
        public void UnreachableGoalGivesFalseAndAnIndexOffTheMapThrows()
        {
            // The chain blocks (1, 0) and (1, 1); an NPC stands on (1, 2), the last way across.
            MapData map = OpenMap("Town", 3, 3);
            MapSet set = MakeSet(new Dictionary<int, MapData> { { 1, map } }, new List<PortalLink>(), new List<int> { 1, 4 });

            // With tiles 1 and 4 chain-blocked, only tile 7 joins column 0 to column 2.
            Assert.True(Navigator.FindPath(map, set, Host(), 1, 0, 1, 2, false, false, out List<int> tiles, out _));
            Assert.False(Navigator.FindPath(map, set, Host((1, 2)), 1, 0, 1, 2, false, false, out tiles, out _));
            Assert.Null(tiles);
            // Start index 9 is past tile 8, the last tile of a 3 x 3 map.
            Assert.Throws<ArgumentOutOfRangeException>(() => Navigator.FindPath(map, set, Host(), 1, 9, 1, 2, false, false, out tiles, out _));
        }

        [Fact]
        public void PathTowardAnotherMapEndsOnTheFirstHopsPortal()
        {
            MapData map = OpenMap("Town", 3, 3);
            MapSet set = MakeSet(
                new Dictionary<int, MapData> { { 1, map }, { 2, OpenMap("Road", 2, 1) }, { 3, OpenMap("Cave", 2, 1) } },
                new List<PortalLink> { new PortalLink(1, 5, 3), new PortalLink(1, 8, 2), new PortalLink(2, 0, 3) });

            // The router's next map is 2, and the first map-1 link to it sits on tile 8, so the
            // path from 0 to 8 spans 5 tiles.
            Assert.True(Navigator.FindPath(map, set, Host(), 1, 0, 2, 1, false, true, out List<int> tiles, out int exit));
            Assert.Equal(8, exit);
            Assert.Equal(5, tiles.Count);
            Assert.Equal(8, tiles[tiles.Count - 1]);
            // With allowDynamicPortals false there is no target on this map, so the call fails.
            Assert.False(Navigator.FindPath(map, set, Host(), 1, 0, 2, 1, false, false, out tiles, out exit));
        }

        [Fact]
        public void RouterTakesFewestHopsAndFollowsLinksOneWay()
        {
            MapSet set = MakeSet(new Dictionary<int, MapData>(), new List<PortalLink>
            {
                new PortalLink(1, 0, 4), new PortalLink(4, 0, 5), new PortalLink(5, 0, 3),
                new PortalLink(1, 0, 2), new PortalLink(2, 0, 3),
            });

            // The route 1, 2, 3 takes two hops against three via 4 and 5, even though the link 1
            // -> 4 is listed first.
            Assert.True(MapGraphRouter.TryGetNextMapId(set, 1, 3, out int next));
            Assert.Equal(2, next);
            Assert.True(MapGraphRouter.TryGetNextMapId(set, 1, 5, out next));
            Assert.Equal(4, next);
            // No link leaves map 3, and links are not followed backward.
            Assert.False(MapGraphRouter.TryGetNextMapId(set, 3, 1, out next));
        }

        [Fact]
        public void MapSetLooksUpByNameAliasAndChain()
        {
            MapSetDefinition definition = new MapSetDefinition
            {
                MapIdByAlias = new Dictionary<string, int> { { "Town", 2 } },
                MapNamesById = new Dictionary<int, string> { { 3, "Cave" } },
                ChainMapIds = new List<int> { 1, 2, 3 },
            };
            Dictionary<int, MapData> maps = new Dictionary<int, MapData> { { 1, OpenMap("Town", 1, 1) }, { 2, OpenMap("Road", 1, 1) }, { 4, OpenMap("Cave", 1, 1) } };
            MapSet set = MakeSet(maps, new List<PortalLink>(), definition: definition);

            // Expected to match the map named Road despite the padding and case.
            Assert.True(set.TryGetMap(" rOAD ", out MapData road));
            Assert.Same(maps[2], road);
            // The alias Town wins over map 1, which is also named Town.
            Assert.True(set.TryGetMapId("Town", out int id));
            Assert.Equal(2, id);
            Assert.True(set.TryGetMapId("cave", out id));
            Assert.Equal(3, id);
            // Id 3 has no MapData, so no map comes back even though map 4 is named Cave.
            Assert.False(set.TryGetMap("cave", out MapData _));
            Assert.False(set.TryGetMapId("Nowhere", out id));

            Assert.True(set.TryGetNextMapId(1, true, out int next));
            Assert.Equal(2, next);
            Assert.True(set.TryGetNextMapId(2, false, out next));
            Assert.Equal(1, next);
            // Both chain ends and an id outside the chain (9) give false.
            Assert.False(set.TryGetNextMapId(1, false, out next));
            Assert.False(set.TryGetNextMapId(3, true, out next));
            Assert.False(set.TryGetNextMapId(9, true, out next));
        }

        [Fact]
        public void PortalIndexGivesLinksByMapAndEntriesByTile()
        {
            List<PortalLink> portals = new List<PortalLink> { new PortalLink(1, 5, 2), new PortalLink(2, 0, 1), new PortalLink(1, 5, 3) };
            PortalIndex index = new PortalIndex(MakeSet(new Dictionary<int, MapData> { { 1, OpenMap("Town", 3, 3) } }, portals));

            // Links from map 1 keep their list order.
            Assert.Equal(new[] { portals[0], portals[2] }, index.GetLinks(1));
            // A map with no links gives null, not an empty list.
            Assert.Null(index.GetLinks(3));
            // The two links on tile 5, which is (2, 1) on a 3-wide map, are at positions 0 and 2
            // of the portal list.
            Assert.Equal(new[] { 0, 2 }, index.GetAt(2, 1));
            Assert.Null(index.GetAt(0, 0));
        }

        [Fact]
        public void MapDataLaysTilesOutRowMajorWithTheirMasks()
        {
            MapData map = new MapData("Town", 3, 2, new[] { 0, 1, 2, 4, 8, 10 });

            // (1, 1) is index 1 * 3 + 1 = 4, whose mask 8 opens only up.
            TileNode tile = map.GetTile(1, 1);
            Assert.Equal((1, 1), (tile.GetX(), tile.GetY()));
            Assert.Same(tile, map.GetTileByIndex(4));
            Assert.True(tile.CanGoUp() && !tile.CanGoDown());
            Assert.Equal(10, map.GetDirectionMask(2, 1));
            Assert.True(map.TryGetCoordinates(5, out int x, out int y));
            Assert.Equal((2, 1), (x, y));
            // x 3 is off the 3-wide map and gives null, not an exception.
            Assert.Null(map.GetTile(3, 0));
            // Mask 5 is down (1) plus right (4).
            map.SetDirectionMask(0, 0, 5);
            Assert.True(map.GetTile(0, 0).CanGoRight() && map.GetTile(0, 0).CanGoDown() && !map.GetTile(0, 0).CanGoLeft());
        }
    }
}

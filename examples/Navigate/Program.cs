// Builds a small map set in code, as the host program would, and prints what the library finds.
using System;
using System.Collections.Generic;
using System.Linq;
using Mage.Core.Map;
using Mage.Core.Navigation;
using Mage.MapPack;
using MODSharp.Entities;
using MODSharp.Extensions;
using SourceSharp;

const int Down = 1, Left = 2, Right = 4, Up = 8, Open = Down | Left | Right | Up;

// Town (id 1), 5 x 3, tile index = y * 5 + x. A wall runs between x = 1 and x = 2 on rows 0 and 1,
// and tile (2, 2) has no left side, so row 2 can be crossed only from left to right.
//   S . | . G
//   N . | . .
//   . . > . P      S start, G goal, N an NPC, P the portal to Harbor
int[] town = Enumerable.Repeat(Open, 15).ToArray();
town[1] = town[6] = Open & ~Right;
town[2] = town[7] = town[12] = Open & ~Left;
// Harbor (id 2), 3 x 1, all open.
int[] harbor = Enumerable.Repeat(Open, 3).ToArray();

Dictionary<int, MapData> maps = new Dictionary<int, MapData>
{
    { 1, new MapData("Town", 5, 3, town) },
    { 2, new MapData("Harbor", 3, 1, harbor) },
};
MapSetDefinition definition = new MapSetDefinition
{
    MapIdByAlias = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase) { { "port", 2 } },
    MapNamesById = new Dictionary<int, string> { { 1, "Town" }, { 2, "Harbor" } },
    ChainMapIds = new List<int> { 1, 2 },
};
MapSet mapSet = new MapSet("maps", 1, new List<int>(), new List<PortalLink> { new PortalLink(1, 14, 2) }, maps, definition);
A.V host = new A.V(new List<A.X> { new A.X(0, 1) }, new List<A.w>());

List<Direction> steps;
int exit;
bool found = Navigator.FindPath(maps[1], mapSet, host, 1, 0, 1, 4, false, false, out steps, out exit);
Console.WriteLine($"Town 0 -> 4: {found}, steps {string.Join(", ", steps)}, exit {exit}");
found = Navigator.FindPath(maps[1], mapSet, host, 1, 0, 2, 2, false, true, out steps, out exit);
Console.WriteLine($"Town 0 -> Harbor 2: {found}, steps {string.Join(", ", steps)}, exit {exit}");
found = Navigator.FindPath(maps[1], mapSet, host, 1, 13, 1, 11, false, false, out steps, out exit);
Console.WriteLine($"Town 13 -> 11 against the one-way tile: {found}");
int portId;
mapSet.TryGetMapId("Port", out portId);
Console.WriteLine($"Alias \"Port\" -> map {portId}");

// The entity chain the host hands in: a weapon held by a prop on a team.
Node team = new Node("team", null);
Plain prop = new Plain(team);
Node weapon = new Node("weapon", prop);
Console.WriteLine($"Ancestors of weapon: {string.Join(", ", weapon.GetRecursiveParent<Node>().Select(n => n.Name))}");
Console.WriteLine($"With self: {string.Join(", ", weapon.GetRecursiveParentWithSelf<Node>().Select(n => n.Name))}");

sealed class Plain(IEntity parent) : IEntity
{
    public IEntity Parent => parent;
}

sealed class Node(string name, IEntity parent) : IExtendedEntity
{
    public string Name => name;

    public IEntity Parent => parent;
}

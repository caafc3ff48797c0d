/*
 * Checks how TileProjector turns a tile list into one step per pair of consecutive tiles, for a
 * given width.
 */
using System.Collections.Generic;
using Mage.Core.Navigation;
using Xunit;

namespace Mage.Tests
{
    public class TileProjectorTests
    {
        [Fact]
        public void ToDirectionsTurnsAdjacentTilesIntoStepsAndOtherPairsIntoNone()
        {
            // Width 3: tile 4 is (1, 1); 1 is above it, 5 right, 7 below, 3 left; 4 -> 0 is diagonal.
            List<Direction> steps = TileProjector.ToDirections(3, new List<int> { 4, 1, 4, 5, 4, 7, 4, 3, 4, 0 });

            // 4 -> 1 is Up and 1 -> 4 is Down; the last pair, 4 -> 0, is diagonal and so gives
            // None.
            Assert.Equal(new[] { Direction.Up, Direction.Down, Direction.Right, Direction.Left, Direction.Down, Direction.Up, Direction.Left, Direction.Right, Direction.None }, steps);
            // A single tile makes no pair, so the result is empty, and a null list gives null.
            Assert.Empty(TileProjector.ToDirections(3, new List<int> { 4 }));
            Assert.Null(TileProjector.ToDirections(3, null));
        }
    }
}

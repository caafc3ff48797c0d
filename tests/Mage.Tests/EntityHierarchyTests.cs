/*
 * Checks that the parent-chain lookups yield only ancestors of the asked type, nearest first, and
 * skip other entities between them.
 */
using System.Linq;
using MODSharp.Entities;
using MODSharp.Extensions;
using SourceSharp;
using Xunit;

namespace Mage.Tests
{
    public class EntityHierarchyTests
    {
        private sealed class Plain(IEntity parent) : IEntity
        {
            public IEntity Parent => parent;
        }

        private sealed class Node(IEntity parent) : IExtendedEntity
        {
            public IEntity Parent => parent;
        }

        [Fact]
        public void AncestorsOfTheTypeComeNearestFirstWithSelfOnlyWhenItMatches()
        {
            Node top = new Node(null);
            // middle's parent is a Plain, so the walk passes over it to reach top.
            Node middle = new Node(new Plain(top));
            Node child = new Node(middle);
            Plain plainChild = new Plain(child);

            Assert.Equal(new[] { middle, top }, child.GetRecursiveParent<Node>().ToArray());
            Assert.Equal(new[] { child, middle, top }, child.GetRecursiveParentWithSelf<Node>().ToArray());
            // plainChild is not a Node, so starting from itself yields only its Node ancestors.
            Assert.Equal(new[] { child, middle, top }, plainChild.GetRecursiveParentWithSelf<Node>().ToArray());
            // top has no parent, so the sequence is empty.
            Assert.Empty(top.GetRecursiveParent<Node>());
        }
    }
}

// Stand-in for the game engine host (namespace A), which is outside this project and can't be had
// here. It only carries the NPC and GM positions that the navigation code reads.
using System.Collections.Generic;

namespace A
{
    /// <summary>
    /// Stand-in for the engine host: the characters currently on the map.
    /// </summary>
    public sealed class V
    {
        private readonly List<X> npcs;
        private readonly List<w> gms;

        public V(List<X> npcs, List<w> gms)
        {
            this.npcs = npcs;
            this.gms = gms;
        }

        /// <summary>
        /// The NPCs.
        /// </summary>
        public List<X> b()
        {
            return this.npcs;
        }

        /// <summary>
        /// The GMs.
        /// </summary>
        public List<w> C()
        {
            return this.gms;
        }
    }

    /// <summary>
    /// Stand-in for a character standing at tile (x, y).
    /// </summary>
    public abstract class Character
    {
        private readonly int x;
        private readonly int y;

        protected Character(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public int A()
        {
            return this.x;
        }

        public int a()
        {
            return this.y;
        }
    }

    /// <summary>
    /// Stand-in for an NPC.
    /// </summary>
    public sealed class X : Character
    {
        public X(int x, int y) : base(x, y)
        {
        }
    }

    /// <summary>
    /// Stand-in for a GM.
    /// </summary>
    public sealed class w : Character
    {
        public w(int x, int y) : base(x, y)
        {
        }
    }
}

/*
 * Holds two settable integers per entry, collected in a List-derived type.
 */
using System.Collections.Generic;

namespace Cpuss
{
    public class Pair
    {
        public int First { get; set; }
        public int Second { get; set; }
    }

    public class Pairs : List<Pair> { }
}

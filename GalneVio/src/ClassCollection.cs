/*
 * Typed list limited to Class-derived items; it adds no members.
 */
using System.Collections.Generic;

namespace GalneVio
{
    public class ClassCollection<TCyvoraClass> : List<TCyvoraClass>
        where TCyvoraClass : Class
    {
    }
}

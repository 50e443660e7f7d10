/*
 * Pairs a reflected property with a sort direction string.
 */
using System.Reflection;

namespace GalneVio
{
    public class SortOrderComponent
    {
        public PropertyInfo PropertyInfo;
        public string SortDirection;
    }
}

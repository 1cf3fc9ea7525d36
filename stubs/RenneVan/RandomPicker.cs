// Stand-in for the maker's random helper (RenneVan library, not available here): a real random
// number from System.Random.
using System;

namespace RenneVan
{
    public static class RandomPicker
    {
        private static readonly Random random = new Random();

        /// <summary>A number from min up to, not including, max.</summary>
        public static int Next(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}

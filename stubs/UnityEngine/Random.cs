// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    public static class Random
    {
        /// <summary>
        /// Fixed seed 0; Unity seeds its generator differently each run.
        /// </summary>
        private static System.Random _random = new System.Random(0);

        public static void InitState(int seed) => _random = new System.Random(seed);

        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive > minInclusive ? _random.Next(minInclusive, maxExclusive) : minInclusive;

        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (maxInclusive - minInclusive) * (_random.Next(0, 16777217) / 16777216f);
    }
}

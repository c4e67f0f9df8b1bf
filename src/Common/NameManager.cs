using System.Collections.Generic;

namespace Hope.Common.Code
{
    public static class NameManager
    {
        /// <summary>The display names by key; none are shipped yet.</summary>
        private static readonly Dictionary<string, string> Names = new Dictionary<string, string>();

        /// <summary>The display name for a key, the key itself where it has none.</summary>
        public static string GetName(string key) => Names.TryGetValue(key, out var name) ? name : key;
    }
}

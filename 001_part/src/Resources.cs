using System.Resources;

namespace Menees
{
    /// <summary>
    /// The program's own string table: Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager manager = new ResourceManager(typeof(Resources));

        public static string GetString(string key)
        {
            return manager.GetString(key);
        }
    }
}

using System.Resources;

namespace Menees
{
    /// <summary>
    /// The program's own string table: Resources.resx, embedded by the SDK as "SQLDog.src.Resources".
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager manager = new ResourceManager("SQLDog.src.Resources", typeof(Resources).Assembly);

        public static string GetString(string key)
        {
            return manager.GetString(key);
        }
    }
}

// Stand-in for the Menees diff library (file name helper), backed by DiffPlex.
using System.IO;

namespace Menees
{
    public sealed class FileName
    {
        public FileName(string path)
        {
            Name = Path.GetFileName(path);
        }

        public string Name { get; }
    }
}

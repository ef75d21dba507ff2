// Stand-in for the Menees diff library (line diff), backed by DiffPlex.
using System;
using System.Collections.Generic;
using System.Linq;
using DiffPlex;
using DiffPlex.Chunkers;

namespace Menees.DiffUtils
{
    public enum HashType { HashCode }

    internal enum EditType { None, Delete, Insert, Change }

    internal struct EditRow
    {
        internal int A, B;
        internal EditType Type;
    }

    public sealed class EditScript
    {
        internal readonly List<EditRow> Rows = new List<EditRow>();

        internal void Add(int a, int b, EditType type)
        {
            Rows.Add(new EditRow { A = a, B = b, Type = type });
        }
    }

    public sealed class TextDiff
    {
        private readonly bool ignoreTrailingWhitespace;
        private readonly bool ignoreCase;
        private readonly bool supportChangeEditType;

        // The hash type and the context don't change the script: DiffPlex hashes the lines, the view shows the context.
        public TextDiff(HashType hashType, bool ignoreTrailingWhitespace, bool ignoreCase, int context, bool supportChangeEditType)
        {
            this.ignoreTrailingWhitespace = ignoreTrailingWhitespace;
            this.ignoreCase = ignoreCase;
            this.supportChangeEditType = supportChangeEditType;
        }

        public EditScript Execute(IList<string> a, IList<string> b)
        {
            var result = Differ.Instance.CreateLineDiffs(Join(a), Join(b), false, ignoreCase);
            var script = new EditScript();
            int i = 0, j = 0;
            foreach (var block in result.DiffBlocks)
            {
                while (i < block.DeleteStartA)
                    script.Add(i++, j++, EditType.None);
                int changed = supportChangeEditType ? Math.Min(block.DeleteCountA, block.InsertCountB) : 0;
                for (int k = 0; k < changed; k++)
                    script.Add(i++, j++, EditType.Change);
                while (i < block.DeleteStartA + block.DeleteCountA)
                    script.Add(i++, -1, EditType.Delete);
                while (j < block.InsertStartB + block.InsertCountB)
                    script.Add(-1, j++, EditType.Insert);
            }
            while (i < a.Count)
                script.Add(i++, j++, EditType.None);
            return script;
        }

        private string Join(IList<string> lines)
        {
            return string.Join("\n", ignoreTrailingWhitespace ? lines.Select(s => s.TrimEnd()) : lines);
        }
    }

    public static class Functions
    {
        public static IList<string> GetStringTextLines(string text)
        {
            // DiffPlex reads an empty text as no lines, not one empty line.
            return text.Length == 0 ? new List<string>() : new LineChunker().Chunk(text).ToList();
        }
    }
}

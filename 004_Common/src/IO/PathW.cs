/*
 * Forwards Combine to System.IO.Path.Combine and returns its result unchanged.
 */
using System.IO;

namespace Common.IO
{
    /// <summary>
    /// System.IO.Pathと同じ
    /// </summary>
    public static class PathW
    {
        public static string Combine(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }
    }
}

/*
 * Passes CreateDirectory straight to System.IO.Directory.CreateDirectory and returns its
 * DirectoryInfo unchanged.
 */
using System.IO;

namespace Common.IO
{
    /// <summary>
    /// System.IO.Directoryと同じ
    /// </summary>
    public static class DirectoryW
    {
        public static DirectoryInfo CreateDirectory(string path)
        {
            return Directory.CreateDirectory(path);
        }
    }
}

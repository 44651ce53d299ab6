/*
 * Subclasses FileStream and only forwards the five-argument constructor, so instances behave as
 * plain FileStream objects.
 */
using System.IO;

namespace Common.IO
{
    /// <summary>
    /// System.IO.FileStreamと同じ
    /// </summary>
    public class FileStreamW : FileStream
    {
        public FileStreamW(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize)
            : base(path, mode, access, share, bufferSize)
        {
        }
    }
}

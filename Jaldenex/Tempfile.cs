/*
 * Computes a timestamped path inside a fixed folder under Unity's persistent data path, and
 * deletes the file at that path when disposed or finalized. The constructor only builds the path
 * and creates no file. Deletion runs at most once per instance.
 */
using System;
using System.IO;

namespace Jaldenex
{
    class Tempfile : IDisposable
    {
        private const string TempDir = "__jaldenex_unity_temp";

        private bool disposed = false;
        private string _path;

        public Tempfile(string extension)
        {
            _path = GenerateTempPath(extension);
        }

        public string Path
        {
            get
            {
                return _path;
            }
        }

        private static string GenerateTempPath(string extension)
        {
            var dir = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, TempDir);
            // The timestamp plus the extension forms the file name, so two instances created
            // within the same ten-thousandth of a second get the same path.
            var filename = String.Format("{0}{1}", CurrentTimestamp(), extension);
            return System.IO.Path.Combine(dir, filename);
        }

        private static string CurrentTimestamp()
        {
            return DateTime.Now.ToString("yyyyMMdd-HHmmssffff");
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer is skipped, so the delete is not attempted
            // again.
            GC.SuppressFinalize(this);
        }

        ~Tempfile()
        {
            try
            {
                Dispose(false);
            }
            catch (Exception e)
            {
                // An exception from the delete is logged here instead of escaping the finalizer.
                JaldenexLogger.Error("Dispose failed on {0}: {1}", _path, e);
            }
        }

        void Dispose(bool isDisposing)
        {
            // The flag makes repeated Dispose calls no-ops.
            if (!disposed)
            {
                File.Delete(_path);
                disposed = true;
            }
        }
    }
}

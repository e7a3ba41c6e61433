// Stand-in for the PCLStorage assembly (not served by any registry): the local storage folder and its existence check.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace PCLStorage
{
    public enum ExistenceCheckResult { NotFound, FileExists, FolderExists }

    public interface IFolder
    {
        string Path { get; }

        Task<ExistenceCheckResult> CheckExistsAsync(string name, CancellationToken cancellationToken = default);
    }

    public interface IFileSystem
    {
        IFolder LocalStorage { get; }
    }

    public static class FileSystem
    {
        public static IFileSystem Current { get; } = new LocalFileSystem();

        class LocalFileSystem : IFileSystem
        {
            public IFolder LocalStorage => new Folder(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
        }

        class Folder : IFolder
        {
            public Folder(string path) => Path = path;

            public string Path { get; }

            public async Task<ExistenceCheckResult> CheckExistsAsync(string name, CancellationToken cancellationToken = default)
            {
                // Answers after the caller has gone on, as the device's check does. A rooted name stands
                // for itself; a relative one is looked up in this folder.
                await Task.Yield();
                string full = System.IO.Path.Combine(Path, name);
                if (File.Exists(full))
                    return ExistenceCheckResult.FileExists;
                return Directory.Exists(full) ? ExistenceCheckResult.FolderExists : ExistenceCheckResult.NotFound;
            }
        }
    }
}

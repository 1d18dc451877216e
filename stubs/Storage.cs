// Stand-in for the storage device of XNA 3.1 (the memory unit), which MonoGame lacks and no
// registry serves. The device is a real folder on this machine, under the user's local
// application data folder (XDG_DATA_HOME where that is set).
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        private readonly string root;

        /// <summary>
        /// Choosing the device makes its folder.
        /// </summary>
        public StorageDevice()
        {
            root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                Environment.SpecialFolderOption.DoNotVerify), "StorageDevice");
            Directory.CreateDirectory(root);
        }

        /// <summary>
        /// Asked at each call: the device is gone once its folder is.
        /// </summary>
        public bool IsConnected
        {
            get { return Directory.Exists(root); }
        }

        public StorageContainer OpenContainer(string titleName)
        {
            return new StorageContainer(Directory.CreateDirectory(Path.Combine(root, titleName)).FullName);
        }
    }

    /// <summary>
    /// A title's folder on the device.
    /// </summary>
    public class StorageContainer : IDisposable
    {
        public string Path { get; private set; }

        public StorageContainer(string path)
        {
            Path = path;
        }

        public void Dispose()
        {
        }
    }
}

using System;
using System.IO;
using NetSignRepository;
using Xunit;

namespace NetSign.Tests.NetSignRepository
{
    /// <summary>
    /// The repository's tests share one local database in a folder of their own, one at a time.
    /// </summary>
    [CollectionDefinition("Repository")]
    public class RepositoryCollection : ICollectionFixture<RepositoryFolder>
    {
    }

    public class RepositoryFolder
    {
        public RepositoryFolder()
        {
            Helper.CommonPath = Path.Combine(Path.GetTempPath(), "NetSignTests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(Helper.CommonPath);
        }
    }
}

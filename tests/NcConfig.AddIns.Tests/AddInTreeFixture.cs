using System;
using System.IO;
using System.Linq;
using ICSharpCode.Core;
using Xunit;

namespace NcConfig.AddIns.Tests
{
    /// <summary>Loads the shipped .addin manifests of the test's output folder once, as the host does at start.</summary>
    public sealed class AddInTreeFixture
    {
        public AddInTreeFixture()
        {
            AddInTree.Clear();
            AddInTree.Load(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.addin").OrderBy(f => f));
        }
    }

    [CollectionDefinition("AddInTree")]
    public sealed class AddInTreeCollection : ICollectionFixture<AddInTreeFixture>
    {
    }
}

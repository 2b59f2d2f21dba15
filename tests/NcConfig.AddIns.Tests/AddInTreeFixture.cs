using System;
using ICSharpCode.Core;
using Xunit;

namespace NcConfig.AddIns.Tests
{
    /// <summary>Loads the add-in tree of the test's output folder once, as the NcConfig example loads its own (the same layout).</summary>
    public sealed class AddInTreeFixture
    {
        public AddInTreeFixture()
        {
            AddInTree.Clear();
            NcConfigExample.Program.LoadAddIns();
        }
    }

    [CollectionDefinition("AddInTree")]
    public sealed class AddInTreeCollection : ICollectionFixture<AddInTreeFixture>
    {
    }
}

/*
 * Reads UI property lists. The base tree properties hold the root list in file order, and each
 * update call builds a new instance that the getter then returns. UIProperties for a named list
 * gives its names in file or sorted order, an empty string for a name without a value, and null
 * for an absent name.
 */
using com.quavanex.catjsystem;
using com.quavanex.PPRNBJdialog;
using com.quavanex.PPRNBregistry.services.tree;
using Xunit;

namespace PPRNBJdialog.Tests
{
    public class TreePropertiesTests
    {
        /// <summary>
        /// Drains an enumeration of names into an array, keeping its order.
        /// </summary>
        private static string[] Names(java.util.Enumeration iNames)
        {
            var lNames = new System.Collections.Generic.List<string>();
            while (iNames.hasMoreElements()) lNames.Add((string)iNames.nextElement());
            return lNames.ToArray();
        }

        [Fact]
        public void LoadsTheShippedRootsInFileOrderDecoded()
        {
            var lSession = new CATSession();
            BaseTreeUIProperties lProperties = BaseTreeUIProperties.updateBaseTreeUIProperties();
            Assert.Same(lProperties, BaseTreeUIProperties.getBaseTreeUIProperties());
            Assert.Equal(new[] { "Products", "Shared Documents" }, Names(lProperties.getPropNameList("RootList")));
            // The session environment's root list for BaseTree prints the same two names.
            Assert.Equal("[Products, Shared Documents]", PPRTreeRootList.getTreeRootList(lSession.getEnv(), "BaseTree").ToString());

            Assert.NotSame(lProperties, BaseTreeUIProperties.updateBaseTreeUIProperties());
        }

        [Fact]
        public void ReadsAnyListSortedOrNotWithMissingValuesEmpty()
        {
            var lProperties = new UIProperties(new CATSession(), "TestUI");
            Assert.Equal(new[] { "Open", "Close All", "Print" }, Names(lProperties.getPropNameList("Menu")));
            // Passing true sorts the names, putting Close All before Open before Print.
            Assert.Equal(new[] { "Close All", "Open", "Print" }, Names(lProperties.getPropNameList("Menu", true)));
            Assert.Equal("close.png", lProperties.getPropValue("Menu", "Close All"));
            Assert.Equal("", lProperties.getPropValue("Menu", "Print"));
            Assert.Null(lProperties.getPropValue("Menu", "Save"));
        }
    }
}

/*
 * Checks PPRCATTranslator built from parallel arrays or from a table. The third argument enables
 * lookup from external label back to internal value, and any value without a match comes back
 * unchanged.
 */
using com.quavanex.PPRNBJdialog.utils;
using Xunit;

namespace PPRNBJdialog.Tests
{
    public class TranslatorTests
    {
        [Fact]
        public void TranslatesBothWaysFromArrays()
        {
            var lTranslator = new PPRCATTranslator(new[] { "a", "b" }, new[] { "Alpha", "Beta" }, true);
            Assert.Equal("Beta", lTranslator.translate(null, "b"));
            Assert.Equal("a", lTranslator.external2internal(null, "Alpha"));
        }

        [Fact]
        public void FirstValueWinsAndUntranslatedComesBack()
        {
            // Duplicates resolve to the first match in each direction: a maps to X rather than Y,
            // and X maps back to a rather than c.
            var lTranslator = new PPRCATTranslator(new[] { "a", "a", "c" }, new[] { "X", "Y", "X" }, true);
            Assert.Equal("X", lTranslator.internal2external(null, "a"));
            Assert.Equal("a", lTranslator.external2internal(null, "X"));
            Assert.Equal("zz", lTranslator.translate(null, "zz"));
            Assert.Null(lTranslator.translate(null, null));
        }

        [Fact]
        public void OneWayAndMismatchedArraysFallBack()
        {
            var lOneWay = new PPRCATTranslator(new[] { "a" }, new[] { "Alpha" }, false);
            // With the flag false, a label is not mapped back and is returned as given.
            Assert.Equal("Alpha", lOneWay.external2internal(null, "Alpha"));
            // Arrays of unequal length give no mapping, so a comes back as a.
            var lMismatched = new PPRCATTranslator(new[] { "a", "b" }, new[] { "Alpha" }, true);
            Assert.Equal("a", lMismatched.translate(null, "a"));
        }

        [Fact]
        public void TranslatesFromTables()
        {
            var lTable = new java.util.Hashtable();
            lTable.put("k", "Key");
            // From a table, translate looks up the key, while the reverse lookup returns the label
            // itself.
            var lTranslator = new PPRCATTranslator(lTable, null);
            Assert.Equal("Key", lTranslator.translate(null, "k"));
            Assert.Equal("Key", lTranslator.external2internal(null, "Key"));
        }
    }
}

/*
 * Checks the model types on their own, without a backend: how parameter values turn into text
 * under a non-English culture, which fields parameter equality compares, which constructor
 * arguments are refused, and how the current-version JSON is read.
 */
using System;
using System.Globalization;
using Dalnerix.BI.sPrint.Integration.Models;
using Xunit;

namespace Dalnerix.BI.sPrint.Integration.Tests
{
    public class ModelTests
    {
        [Fact]
        public void ValueToString_GivesTheValueTextJoinedArraysAndNullForNoValue()
        {
            // The current culture is saved and restored in finally so the German culture set below
            // does not leak into other tests on the same thread.
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // de-DE uses a comma as decimal separator, which the double array is expected to
                // follow (1.5 gives "1,5"), while the DateTime is expected in the
                // culture-independent form 2020-01-02T03:04:05.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");

                Assert.Equal("42", new IntParameter("a", 42, false, true).ValueToString());
                Assert.Null(new StringParameter("a", null, false, true).ValueToString());

                // Array items are joined with "|", and a null array gives null rather than an
                // empty string.
                Assert.Equal("x|y", new ArrayStringParameter("a", new[] { "x", "y" }, false, true).ValueToString());
                Assert.Equal("1,5|2", new ArrayDoubleParameter("a", new[] { 1.5, 2 }, false, true).ValueToString());
                Assert.Null(new ArrayIntParameter("a", null, false, true).ValueToString());

                Assert.Equal("2020-01-02T03:04:05",
                    new DateTimeParameter("a", new DateTime(2020, 1, 2, 3, 4, 5), false, true).ValueToString());
                Assert.Null(new DateTimeParameter("a", null, false, true).ValueToString());
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Equality_NeedsTheSameSubclassNameValueAndFlags()
        {
            // Same subclass, name, value and flags must compare equal with equal hash codes;
            // changing only the first flag makes them differ.
            var first = new StringParameter("a", "1", true, false);
            var second = new StringParameter("a", "1", true, false);

            Assert.Equal(first, second);
            Assert.Equal(first.GetHashCode(), second.GetHashCode());
            Assert.NotEqual(first, new StringParameter("a", "1", false, false));
            // Both have name a and a null value, so only the subclass tells them apart; the
            // DocumentParameter type argument lets two different types be compared.
            Assert.NotEqual<DocumentParameter>(new IntParameter("a", null, false, true),
                new DoubleParameter("a", null, false, true));
        }

        [Fact]
        public void ClientInfo_NamesEachNullArgument()
        {
            // Each null argument must throw ArgumentNullException whose ParamName is that
            // constructor parameter's name.
            Assert.Equal("uniqueName",
                Assert.Throws<ArgumentNullException>(() => new ClientInfo(null, "d", "c")).ParamName);
            Assert.Equal("displayName",
                Assert.Throws<ArgumentNullException>(() => new ClientInfo("u", null, "c")).ParamName);
            Assert.Equal("culture",
                Assert.Throws<ArgumentNullException>(() => new ClientInfo("u", "d", null)).ParamName);
        }

        [Fact]
        public void DatabaseConnectionInfo_NeedsCredentialsUnlessMsSqlWindows()
        {
            // PostgreSql with null credentials must throw ArgumentException, while MsSqlWindows
            // must accept them; Record.Exception returns null when nothing is thrown.
            Assert.Throws<ArgumentException>(() =>
                new DatabaseConnectionInfo("s", null, 1, 1, null, DatabaseConnectionType.PostgreSql, null, "db"));

            Assert.Null(Record.Exception(() =>
                new DatabaseConnectionInfo("s", null, 1, 1, null, DatabaseConnectionType.MsSqlWindows, null, "db")));
        }

        [Fact]
        public void GetCurrentVersionPath_ReadsTheValueAfterALineBreakAndUnescapesBackslashes()
        {
            // The value follows a line break after the key, and each doubled backslash in the JSON
            // must come back as one, giving C:\sPrint\v2.
            var provider = new CurrentVersionDataProvider("{\r\n  \"currentVersionPath\":\r\n  \"C:\\\\sPrint\\\\v2\"\r\n}");
            Assert.Equal("C:\\sPrint\\v2", provider.GetCurrentVersionPath());

            // JSON without the currentVersionPath key gives an empty string rather than null or an
            // exception.
            Assert.Equal("", new CurrentVersionDataProvider("{ \"other\": \"x\" }").GetCurrentVersionPath());
        }
    }
}

/*
 * Checks the string extensions. GetWordNum returns the n-th field of a delimited line, counted
 * from 1; an empty field before a leading delimiter still counts. A number past the last field
 * gives an empty string, and 0 throws.
 */
using System;
using Small_DisplayTS.Helpers;
using Xunit;

namespace Small_DisplayTS.Tests
{
    public class StringHelperTests
    {
        [Fact]
        public void GetWordNumSplitsASaleLineAsReadXmlStringDoes()
        {
            const string line = "2:4711:T-Shirt:3,50:J:19";

            Assert.Equal("2", line.GetWordNum(":", 1));
            Assert.Equal("4711", line.GetWordNum(":", 2));
            Assert.Equal("T-Shirt", line.GetWordNum(":", 3));
            Assert.Equal("3,50", line.GetWordNum(":", 4));
            Assert.Equal("J", line.GetWordNum(":", 5));
            Assert.Equal("19", line.GetWordNum(":", 6));
        }

        [Fact]
        public void ADelimiterAtIndexZeroCounts()
        {
            Assert.Equal(2, ",a,b".Occurs(","));
            Assert.Equal("", ":a:b".GetWordNum(":", 1));
            Assert.Equal("a", ":a:b".GetWordNum(":", 2));
        }

        [Fact]
        public void AnElementBeyondTheCountIsEmptyAndElementZeroThrows()
        {
            Assert.Equal("", "a:b".GetWordNum(":", 3));
            // Assert.Throws passes only for the exact type Exception, not for a subclass such as
            // ArgumentException.
            Assert.Throws<Exception>(() => "a:b".GetWordNum(":", 0));
        }
    }
}

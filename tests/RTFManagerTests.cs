/*
 * These tests check RTFManager's page splitting and RTF-to-text conversion against fixed strings:
 * a \page inside a nested group still splits, and input with no \page gives one page.
 */
using NewDevExpLib;
using Xunit;

public class RTFManagerTests
{
    [Fact]
    public void SplitByPages()
    {
        Assert.Equal(new[] { "One", "Two", "Three" },
            System.Array.ConvertAll(RTFManager.SplitByPages(@"{\rtf1 One\par\page Two{\cf0 \page }Three}"), RTFManager.RtfToPlainText));
        Assert.Single(RTFManager.SplitByPages(@"{\rtf1 One}"));
    }

    [Fact]
    public void SplitByPages1()
    {
        // The expected parts show that \pagebb does not split and that a trailing \page leaves an
        // empty last part.
        Assert.Equal(new[] { @"\pagebb", "" }, RTFManager.SplitByPages1(@"\pagebb\page"));
    }

    [Fact]
    public void RtfToPlainText()
    {
        Assert.Equal("{\r\n", RTFManager.RtfToPlainText(@"{\rtf1 \{\par}"));
        // Without a space after \rtf1, the input is expected back unchanged.
        Assert.Equal(@"{\rtf1}", RTFManager.RtfToPlainText(@"{\rtf1}"));
    }
}

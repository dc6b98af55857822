/*
 * Checks HtmlUtility in both directions. Plain text passed through TextToHtml and back through
 * HtmlToText must come back unchanged. TextToHtml must escape special characters and turn each
 * line feed into br. HtmlToText must read service HTML as lines.
 */
using HtmlProcessor;
using Xunit;

namespace StickyNotes.Tests
{
	public class HtmlUtilityTests
	{
		[Theory]
		[InlineData("first\n\n  indented <b> & \"quoted\" 'single'\nlast\n")]
		[InlineData("windows\r\nlines\r\n\r\n")]
		public void PlainTextComesBackUnchanged(string text)
		{
			Assert.Equal(text, HtmlUtility.HtmlToText(HtmlUtility.TextToHtml(text)));
		}

		[Fact]
		public void TextToHtmlEncodesAndBreaksLines()
		{
			Assert.Equal("a &lt; b<br/>c &amp; d", HtmlUtility.TextToHtml("a < b\nc & d"));
		}

		[Fact]
		public void HtmlFromAServiceReadsAsLines()
		{
			var html = "<html>\n<body>\n<div>first <span style=\"x\">line</span></div>\n<p>second&nbsp;&amp;&#33;</p>third<br>fourth<BR />\n</body></html>";

			// Line breaks in the source between tags add nothing. A div or p ends a line, each br
			// gives one, and &nbsp; becomes U+00A0 rather than a space.
			Assert.Equal("first line\nsecond\u00a0&!\nthird\nfourth\n", HtmlUtility.HtmlToText(html));
			Assert.Equal("Call the plumber", HtmlUtility.HtmlToText("<en-note><div>Call the plumber</div></en-note>"));
			// A closing p at the very end leaves no trailing line feed, unlike the final BR above.
			// In the next case a div holding only a br gives one blank line.
			Assert.Equal("first\nlast", HtmlUtility.HtmlToText("<body><p>first</p>\n<p>last</p>\n</body>"));
			Assert.Equal("Call the plumber\n\nthen the bank", HtmlUtility.HtmlToText("<en-note><div>Call the plumber</div><div><br/></div><div>then the bank</div></en-note>"));
		}
	}
}

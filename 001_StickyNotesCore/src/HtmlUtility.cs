using System.Net;
using System.Text.RegularExpressions;

namespace HtmlProcessor
{
	/// <summary>
	/// Turns note text into the HTML that the services keep, and back.
	/// </summary>
	public static class HtmlUtility
	{
		/// <summary>
		/// Each line is encoded and lines are joined by line breaks; a carriage return is kept as
		/// an entity, so HtmlToText gives back the same text.
		/// </summary>
		public static string TextToHtml(string text)
		{
			var lines = text.Split('\n');
			for(int i = 0; i < lines.Length; i++)
			{
				lines[i] = WebUtility.HtmlEncode(lines[i]).Replace("\r", "&#13;");
			}

			return string.Join("<br/>", lines);
		}

		/// <summary>
		/// Line breaks in the markup itself are only white space; br, and the ends of p and div,
		/// end a line, except a br right before the end of a p or div, and a p or div that ends
		/// the document. Other tags are dropped and entities decoded.
		/// </summary>
		public static string HtmlToText(string html)
		{
			var text = Regex.Replace(html, @"[\r\n]", "");
			text = Regex.Replace(text, @"<br\s*/?>(?=\s*</(p|div)\s*>)", "", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"</(p|div)\s*>(?=(\s*<(?!br\b)[^>]*>)*\s*$)", "", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<br\s*/?>|</p\s*>|</div\s*>", "\n", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<[^>]*>", "");

			return WebUtility.HtmlDecode(text);
		}
	}
}

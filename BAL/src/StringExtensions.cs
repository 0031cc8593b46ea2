/*
 * Adds a Chop extension that shortens text to whole words, normally followed by an ellipsis.
 */
using System;
using System.Linq;
using System.Text;

namespace BAL
{
    public static class StringExtensions
    {
        public static string Chop(this string s, int length)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                // s itself, not a parameter name, is passed as the exception's parameter name.
                throw new ArgumentNullException(s);
            }

            var words = s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // A first word longer than length is returned whole, without an ellipsis.
            if (words[0].Length > length)
                return words[0];

            var sb = new StringBuilder();

            foreach (var word in words)
            {
                // sb holds each kept word plus a space. Example: "one two three" with length 8
                // gives 3 and then 7, both within 8, but 13 exceeds it, so the result is "one
                // two...".
                if ((sb + word).Length > length)
                    return string.Format("{0}...", sb.ToString().TrimEnd(' '));
                else
                    sb.Append(word + " ");
            }

            // Reached when every word fits; the ellipsis is still added.
            return string.Format("{0}...", sb.ToString().TrimEnd(' '));
        }
    }
}

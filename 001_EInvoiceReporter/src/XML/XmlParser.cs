/*
 * String-splitting helpers behind XmlValue.Parse. They cut an element into opening tag, inner text
 * and closing tag, cut the opening tag into a name and attribute tokens, and cut inner text into
 * its top-level child elements. Positions come from plain character searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace E_Invoice_Reporter.XML
{
    public class XmlParser
    {
        /// <summary>
        /// Splits at the first '&gt;' and the last '&lt;'. For example, "&lt;a
        /// x=\"1\"&gt;hi&lt;/a&gt;" gives "&lt;a x=\"1\"&gt;", "hi" and "&lt;/a&gt;".
        /// </summary>
        public static string[] SeparateElementContent(string data)
        {
            var openBracket = data.IndexOf('>');
            var closeBracket = data.LastIndexOf('<');
            return new string[]{
                data.Substring(0, openBracket+1).Trim(),
                data.Substring(openBracket + 1, closeBracket - openBracket-1).Trim(),
                data.Substring(closeBracket).Trim()
            };
        }

        public static string[] SeparateOpeningTag(string tag)
        {
            return tag.Substring(1, tag.Length - 2).Split(' ').Where(x => x != "").ToArray();
        }

        /// <summary>
        /// Keeps a stack of open tags. Each time a closing tag empties the stack, the text
        /// collected so far becomes one trimmed element. For example,
        /// "&lt;a&gt;1&lt;/a&gt;&lt;b&gt;&lt;c&gt;2&lt;/c&gt;&lt;/b&gt;" gives
        /// "&lt;a&gt;1&lt;/a&gt;" and "&lt;b&gt;&lt;c&gt;2&lt;/c&gt;&lt;/b&gt;".
        /// </summary>
        public static string[] SeparateContent(string data)
        {
            var list = new List<string>();
            var tags = new Stack<string>();
            string current = "";

            for (int i = 0; i < data.Length; i++)
            {
                var c = data[i];
                current += c.ToString();
                if (c == '<')
                {
                    if (data[i + 1] != '/')
                    {
                        ReadToNext(' ', ref i, data, false, true);

                        var tag = ReadToNext(new char[] { ' ', '>' }, ref i, data, true);
                        // The prefix is dropped from opening tags only, so "<ns:a>1</ns:a>" is
                        // collected as "<a>1</ns:a>". The parsed names are therefore bare.
                        tag = tag.Split(':').Last();
                        tags.Push(tag);
                        current += tag;
                        current += ReadToNext('>', ref i, data, true);
                        current += data[i].ToString();
                    }
                    else
                    {
                        current += ReadToNext('>', ref i, data);
                        current += data[i].ToString();
                        tags.Pop();
                        if (tags.Count == 0)
                        {
                            list.Add(current.Trim());
                            current = "";
                        }

                    }

                }
            }


            return list.ToArray();
        }

        private static string ReadToNext(char searchChar, ref int i, string src, bool containsCurrent = false, bool invert = false)
        {
            return ReadToNext(new char[] { searchChar }, ref i, src, containsCurrent, invert);
        }

        /// <summary>
        /// Starts at i, or at i+1 when containsCurrent is false. It collects characters until one
        /// from sc appears and leaves i on that character. With invert, it collects characters from
        /// sc and stops at the first other one.
        /// </summary>
        private static string ReadToNext(char[] sc, ref int i, string src, bool containsCurrent = false, bool invert = false) {
            string ret = "";
            if (!containsCurrent)
                i = i + 1;
            for (; i < src.Length; i = i + 1) {
                var c = src[i];
                if (invert ^ !sc.Contains(c))
                    ret += c.ToString();
                else
                {
                    return ret;
                }
            }
            return src;
        }
    }
}

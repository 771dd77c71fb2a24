/*
 * A hand-written JSON parser that works on substrings. Parse trims the text, tests the kinds in a
 * fixed order (object, array, bool, null, number, string) and hands off to that type's Parse,
 * which calls back here for nested values. Blocks are found by scanning with a stack of expected
 * closing characters and an in-string flag, and quotes count as escaped by the backslash-parity
 * rule in IsEscaped. Unbalanced brackets raise JSONFormatException, and text matching no kind
 * yields null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace E_Invoice_Reporter.JSON
{
    public class JSONParser
    {
        public static JSONValue Parse(string jsonString)
        {
            jsonString = jsonString.Trim();
            if (IsJSONObject(jsonString))
                return JSONObject.Parse(jsonString);
            else if (IsJSONArray(jsonString))
                return JSONArray.Parse(jsonString);
            else if (IsJSONBool(jsonString))
                return JSONBool.Parse(jsonString);
            else if (IsJSONNull(jsonString))
                return JSONNull.Parse(jsonString);
            else if (IsJSONNumber(jsonString))
                return JSONNumber.Parse(jsonString);
            else if (IsJSONString(jsonString))
                return JSONString.Parse(jsonString);
            else
                return null;
        }

        /// <summary>
        /// True only when the whole trimmed text is one balanced block. It returns false as soon as
        /// the stack empties before the end, so "{}{}" fails at index 2, and it throws when the
        /// text ends with open brackets, as in "{[". A quoted string also passes, because the
        /// empty-stack check is skipped while inside a string.
        /// </summary>
        internal static bool IsOneBlock(string jsonString)
        {
            jsonString = jsonString.Trim();
            bool inString = false;
            Stack<char> closeChar = new Stack<char>();
            for (int i = 0; i < jsonString.Length; i++)
            {
                if (closeChar.Count == 0 && i != 0 && !inString)
                    return false;
                if (inString)
                {
                    // A quote is escaped when an odd number of backslashes stands right before it,
                    // so "\\" followed by a quote closes the string.
                    if (jsonString[i] == '"' && !IsEscaped(jsonString, i))
                        inString = false;
                }
                else
                {
                    // A closing character is matched only against the top of the stack; any other
                    // '}' or ']' is ignored.
                    if (closeChar.Count != 0 && jsonString[i] == closeChar.Peek())
                        closeChar.Pop();
                    else
                        if (jsonString[i] == '"')
                        inString = true;
                    else
                        if (jsonString[i] == '{') closeChar.Push('}');
                    else
                        if (jsonString[i] == '[') closeChar.Push(']');

                }
            }
            if (closeChar.Count == 0)
                return true;
            else
                throw new JSONFormatException();
        }

        internal static bool IsJSONObject(string jsonString)
        {
            jsonString = jsonString.Trim();
            // The cheap bracket check runs first, so the full scan happens only for candidate
            // blocks.
            if (!jsonString.StartsWith("{") || !jsonString.EndsWith("}"))
                return false;
            return IsOneBlock(jsonString);
        }

        internal static bool IsJSONArray(string jsonString)
        {
            jsonString = jsonString.Trim();
            if (!jsonString.StartsWith("[") || !jsonString.EndsWith("]"))
                return false;
            return IsOneBlock(jsonString);
        }

        internal static bool IsJSONString(string jsonString)
        {
            jsonString = jsonString.Trim();
            // Rejects text whose closing quote is itself escaped, as well as any unescaped quote
            // inside.
            if (!(jsonString.StartsWith("\"") && jsonString.EndsWith("\"")) || IsEscaped(jsonString, jsonString.Length - 1))
                return false;
            for (int i = 1; i < jsonString.Length - 1; i++)
            {
                if (jsonString[i] == '"' && !IsEscaped(jsonString, i))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True when an odd number of backslashes stands right before position i.
        /// </summary>
        internal static bool IsEscaped(string jsonString, int i)
        {
            int backslashes = 0;
            // Counts backslashes backwards from i. In a\\" the quote at index 3 has two
            // backslashes before it, an even count, so it is not escaped.
            while (i - backslashes > 0 && jsonString[i - backslashes - 1] == '\\')
                backslashes++;
            return backslashes % 2 == 1;
        }

        internal static bool IsJSONNumber(string jsonString)
        {
            if (jsonString == null)
                return false;
            double n;
            // NumberStyles.Any accepts more than JSON numbers: surrounding whitespace and
            // thousands separators, so "1,000" counts as a number.
            return double.TryParse(jsonString, NumberStyles.Any, CultureInfo.InvariantCulture, out n);
        }

        internal static bool IsJSONNull(string jsonString)
        {
            return jsonString.Trim().ToLower() == "null";
        }

        internal static bool IsJSONBool(string jsonString)
        {
            return jsonString.Trim().ToLower() == "true" || jsonString.Trim().ToLower() == "false";
        }

        internal static bool IsJSONValue(string jsonString)
        {
            // IsOneBlock throws on unbalanced brackets instead of returning false, and it also
            // accepts quoted strings, so strings are valid values here.
            if (IsOneBlock(jsonString))
                return true;
            if (IsJSONNumber(jsonString))
                return true;
            if (IsJSONBool(jsonString))
                return true;
            if (IsJSONNull(jsonString))
                return true;
            return false;
        }

        internal static string OpenBlock(string jsonString)
        {
            jsonString = jsonString.Trim();
            // Drops the first and last characters whatever they are; braces, brackets and quotes
            // are all opened this way. "\"ab\"" becomes "ab", with escape sequences left
            // undecoded.
            if (IsOneBlock(jsonString))
                return jsonString.Substring(1, jsonString.Length - 2);
            else throw new JSONFormatException();
        }

        internal static System.Tuple<string, string> SplitKeyValuePair(string jsonString)
        {
            if (!jsonString.Contains(':'))
                throw new JSONFormatException();
            // Splits at the first colon after the whole key string, so a key may contain ':'.
            int sep = jsonString.IndexOf(':');
            // Moves right colon by colon until the text before it is a whole string. For "a:b" :
            // 1, the first colon (index 2) leaves "\"a", so it moves to index 6 and the key is
            // "a:b".
            while (!IsJSONString(jsonString.Substring(0, sep)) && jsonString.IndexOf(':', sep + 1) >= 0)
                sep = jsonString.IndexOf(':', sep + 1);
            if (!IsJSONString(jsonString.Substring(0, sep)))
                throw new JSONFormatException();
            // The value must be a block, a number, a bool or null; anything else throws.
            if (!JSONParser.IsJSONValue(jsonString.Substring(sep + 1)))
                throw new JSONFormatException();
            string key = jsonString.Substring(0, sep);
            // The key is trimmed and unquoted by OpenBlock. The value is returned untrimmed, and
            // Parse trims it later.
            return new System.Tuple<string, string>(JSONParser.OpenBlock(key), jsonString.Substring(sep + 1));
        }

        /// <summary>
        /// Lazily yields the text between commas that sit outside strings and at bracket depth
        /// zero. "a":[1,2],"b":3 yields "a":[1,2] and "b":3. Empty or whitespace input yields
        /// nothing, so "{}" parses to an empty object. Errors surface only while the result is
        /// enumerated.
        /// </summary>
        internal static IEnumerable<string> SplitMembers(string jsonString)
        {
            if (!string.IsNullOrWhiteSpace(jsonString))
            {
                jsonString = jsonString.Trim();
                bool inString = false;
                Stack<char> closeChar = new Stack<char>();
                string segment = "";
                for (int i = 0; i < jsonString.Length; i++)
                {
                    segment += jsonString[i];
                    if (inString)
                    {
                        if (jsonString[i] == '"' && !IsEscaped(jsonString, i))
                            inString = false;
                    }
                    else
                    {
                        if (closeChar.Count != 0 && jsonString[i] == closeChar.Peek())
                            closeChar.Pop();
                        else if (jsonString[i] == '"')
                            inString = true;
                        else if (jsonString[i] == '{')
                            closeChar.Push('}');
                        else if (jsonString[i] == '[')
                            closeChar.Push(']');
                        else if (jsonString[i] == ',' && closeChar.Count == 0)
                        {
                            // The trailing comma is cut off the yielded member.
                            yield return segment.Substring(0, segment.Length - 1);
                            segment = "";
                        }
                    }
                }
                if (closeChar.Count == 0)
                    yield return segment;
                else
                    throw new JSONFormatException();
            }
        }

    }
}

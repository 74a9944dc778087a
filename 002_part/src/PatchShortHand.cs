/*
 * Cursor-based tokenizing helpers over a string: each method skips leading whitespace from the ref
 * index, reads one token and leaves the index just past it, so calls can be chained to parse a
 * line. The file also adds a SetActive extension for GameObject that assigns its active property.
 */
using UnityEngine;

//------------------------------------------------------------------------------
public static class PatchStringExtension
{
    #region static methods
    //--------------------------------------------------------------------------
    public static string NextIdentifier(this string source, ref int index)
    {
        while (index < source.Length)
            if (char.IsWhiteSpace(source, index))
                index++;
            else
                break;
        int startIndex = index;
        while (index < source.Length)
        {
            char ch = source[index];
            // The startIndex >= index test is true only for the first character, so that character
            // is taken even if it is punctuation.
            if (char.IsLetter(ch) || '_' == ch || startIndex >= index || char.IsDigit(ch))
                index++;
            else
                break;
        }
        return source.Substring(startIndex, index - startIndex);
    }
    //--------------------------------------------------------------------------
    public static bool NextDelimeter(this string source, ref int index, char delimeter)
    {
        while (index < source.Length)
            if (char.IsWhiteSpace(source, index))
                index++;
            else
                break;
        // The character is consumed whether or not it matches; callers must ensure a
        // non-whitespace character remains.
        return source[index++] == delimeter;
    }
    //--------------------------------------------------------------------------
    public static int NextNumber(this string source, ref int index)
    {
        while (index < source.Length)
            if (char.IsWhiteSpace(source, index))
                index++;
            else
                break;
        int result = 0, sign = 1;
        if ('-' == source[index])
        {
            sign = -1;
            index++;
        }
        while (index < source.Length)
        {
            char ch = source[index];
            if (!char.IsDigit(ch))
                return result * sign;
            result = result * 10 + (ch - '0');
            index++;
        }
        return result * sign;
    }
    //--------------------------------------------------------------------------
    public static string NextString(this string source, ref int index)
    {
        while (index < source.Length)
            if (char.IsWhiteSpace(source, index))
                index++;
            else
                break;
        if ('"' != source[index])
            return source.NextIdentifier(ref index);
        string result = string.Empty;
        index++;
        while (index < source.Length)
        {
            char ch = source[index];
            if ('"' == ch)
            {
                index++;
                return result;
            }
            else
                result += ch;
            index++;
        }
        return result;
    }

    //--------------------------------------------------------------------------
    #endregion
}
//------------------------------------------------------------------------------
public static class PatchObjectExtension
{
    #region static methods
    //--------------------------------------------------------------------------
    public static void SetActive(this GameObject gameObj, bool active)
    {
        gameObj.active = active;
    }
    //--------------------------------------------------------------------------
    #endregion
}

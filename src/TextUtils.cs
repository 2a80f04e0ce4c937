/*
 * Replaces each character outside ASCII letters, digits, space and four accented letters with an
 * underscore, so the length stays unchanged.
 */
using UnityEngine;

public class TextUtils
{
    public static string FixAlphaNumeric(string str)
    {
        string s = "";
        foreach (char c in str)
        {
            if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == ' ' || c == 'é' || c == 'è' || c == 'à' || c == 'ç') {
                s += c;
            } else {
                s += '_';
            }

        }
        return s;
    }
}

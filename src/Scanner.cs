using System;

/**
 * A wrapper to mimic java.util.Scanner(String) in Java: whitespace-delimited tokens of a text.
 */
public class Scanner
{
    private string[] tokens;
    private int position = 0;

    // takes the text to scan; any run of whitespace is one break
    public Scanner(string pSource)
    {
        tokens = pSource.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
    }

    // next() wrapper to mimic Java: the next token
    public string next() { return tokens[position++]; }

    // hasNext() wrapper to mimic Java: whether a token is left
    public bool hasNext() { return position < tokens.Length; }
}

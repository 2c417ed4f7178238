// Stand-in for the helper cfgscrmM.dll, which can't be had here: each UTF-8 byte of the text,
// mixed with a fixed key, is written as two hex digits.
using System;
using System.Linq;
using System.Text;

public class CfgScrambler : IDisposable
{
    private const byte Key = 0x5A;

    public string Scramble(string pt, uint arraySize)
    {
        var text = Convert.ToHexString(Encoding.UTF8.GetBytes(pt).Select(b => (byte) (b ^ Key)).ToArray());
        // arraySize counts the terminator too.
        if (text.Length >= arraySize)
            throw new ArgumentException($"{text.Length + 1} characters do not fit in {arraySize}.", nameof(arraySize));
        return text;
    }

    public void Dispose()
    {
    }
}

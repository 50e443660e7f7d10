/*
 * Formats a color's red, green and blue bytes as six uppercase hex digits, ignoring alpha and
 * adding no '#'.
 */
namespace GalneVio.Utils
{
    public static class Color
    {
        private static char[] hexDigits = {
             '0', '1', '2', '3', '4', '5', '6', '7',
             '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'};

        public static string ToHexString(System.Drawing.Color color)
        {
            byte[] bytes = new byte[3];
            bytes[0] = color.R;
            bytes[1] = color.G;
            bytes[2] = color.B;
            char[] chars = new char[bytes.Length * 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                // The high nibble comes first, then the low nibble. For example, R=255, G=10, B=0
                // gives FF, 0A and 00, so the result is "FF0A00".
                int b = bytes[i];
                chars[i * 2] = hexDigits[b >> 4];
                chars[i * 2 + 1] = hexDigits[b & 0xF];
            }
            return new string(chars);
        }

    }
}

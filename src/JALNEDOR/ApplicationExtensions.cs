/*
 * Compares dotted version strings one part at a time as integers.
 */
namespace JALNEDOR
{
    public static class ApplicationExtensions
    {
        /// <summary>
        /// ドット区切りのバージョンを比べる。aが新しければ1、同じなら0、古ければ-1
        /// </summary>
        public static int CompareVersion(string a, string b)
        {
            string[] aParts = a.Split('.');
            string[] bParts = b.Split('.');
            // Missing or non-numeric parts count as 0. So "1.2" equals "1.2.0", and "1.10" beats
            // "1.9" because at i = 1, 10 > 9 returns 1.
            for (int i = 0; i < aParts.Length || i < bParts.Length; i++)
            {
                int aNumber = 0;
                int bNumber = 0;
                if (i < aParts.Length)
                {
                    int.TryParse(aParts[i], out aNumber);
                }
                if (i < bParts.Length)
                {
                    int.TryParse(bParts[i], out bNumber);
                }
                if (aNumber != bNumber)
                {
                    return aNumber > bNumber ? 1 : -1;
                }
            }
            return 0;
        }
    }
}

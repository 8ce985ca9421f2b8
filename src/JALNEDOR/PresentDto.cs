/*
 * Present record from the server; its start time is kept as text and parsed on each read.
 */
using System;
using System.Globalization;

namespace JALNEDOR
{
    [Serializable]
    public class PresentDto
    {
        public int id;
        public string description;
        public int itemId;
        public int count;
        // yyyy-MM-dd HH:mm:ss
        public string start;

        public DateTime Start
        {
            // Throws when start is null or does not match the pattern exactly.
            get { return DateTime.ParseExact(start, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }
        }
    }
}

/*
 * Incentive record filled from the server reply by field name; incentiveType arrives as its
 * number.
 */
using System;

namespace JALNEDOR
{
    [Serializable]
    public class IncentiveDto
    {
        public int id;
        public string title;
        public string message;
        public string textOk;
        public string textNg;
        public IncentiveConst.IncentiveType incentiveType;
        public int incentiveVolume;
        public string url;
    }
}

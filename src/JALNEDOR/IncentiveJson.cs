/*
 * Reply of the default incentive request, matched by field name.
 */
using System;
using JALNEDOR.Json;

namespace JALNEDOR
{
    [Serializable]
    public class IncentiveJson : JsonBase
    {
        // 受取済みならnull
        public IncentiveDto incentive;
    }
}

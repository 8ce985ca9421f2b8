/*
 * Reply that carries the present list for all three present requests.
 */
using System;
using System.Collections.Generic;
using JALNEDOR.Json;

namespace JALNEDOR
{
    [Serializable]
    public class PresentJson : JsonBase
    {
        public List<PresentDto> presentList;
    }
}

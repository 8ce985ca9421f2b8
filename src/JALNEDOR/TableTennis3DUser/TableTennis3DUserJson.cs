/*
 * JsonBase response type that carries one integer result, set by its constructor.
 */
using System;
using JALNEDOR.Json;

namespace JALNEDOR.TableTennis3DUser
{
    [Serializable]
    public class TableTennis3DUserJson : JsonBase
    {
        public int result;

        public TableTennis3DUserJson(int result)
        {
            this.result = result;
        }
    }
}

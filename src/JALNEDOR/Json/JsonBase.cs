using System;

namespace JALNEDOR.Json
{
    /// <summary>
    /// レスポンスJSONの基底クラス
    /// </summary>
    [Serializable]
    public class JsonBase
    {
    }
}

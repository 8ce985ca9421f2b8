/*
 * Sends a user referrer record for the given ID and ignores both the reply and any failure.
 */
using JALNEDOR.Json;

namespace JALNEDOR
{
    public class Referrer
    {
        /// <summary>
        /// ユーザー経由のリファラーを送信する
        /// </summary>
        public JsonController<JsonBase> SendReferrerTypeUser(string generateId)
        {
            return new JsonController<JsonBase>(
                Url.Referrer("SendReferrerTypeUser"),
                null,
                null,
                "generate_id", generateId
            );
        }
    }
}

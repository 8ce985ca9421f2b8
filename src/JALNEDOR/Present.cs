/*
 * Wraps three present requests. Each one sends the user ID and returns a controller whose reply
 * holds a present list.
 */
using System;
using JALNEDOR.Json;

namespace JALNEDOR
{
    public class Present
    {
        /// <summary>
        /// 未受取のプレゼント一覧
        /// </summary>
        public JsonController<PresentJson> LoadPresentList(string userId, Action<PresentJson> success, Action failure)
        {
            return new JsonController<PresentJson>(Url.Present("List"), success, failure, "generate_id", userId);
        }

        /// <summary>
        /// 受取済みのプレゼント一覧
        /// </summary>
        public JsonController<PresentJson> LoadPresentHistoryList(string userId, Action<PresentJson> success, Action failure)
        {
            return new JsonController<PresentJson>(Url.Present("History"), success, failure, "generate_id", userId);
        }

        /// <summary>
        /// プレゼントを受け取る、受け取ったものは履歴に移る
        /// </summary>
        public JsonController<PresentJson> GetPresent(string userId, int[] ids, Action<PresentJson> success, Action failure)
        {
            // All IDs go in one comma-joined field, so { 3, 7 } sends "3,7" and an empty array
            // sends an empty value.
            return new JsonController<PresentJson>(Url.Present("Get"), success, failure, "generate_id", userId, "ids", string.Join(",", ids));
        }
    }
}

/*
 * Fetches the user's default incentive and caches it in Default, where IncentiveController reads
 * it.
 */
using System;
using JALNEDOR.Json;

namespace JALNEDOR
{
    public static class Incentive
    {
        /// <summary>
        /// 取得済みのデフォルトのインセンティブ
        /// </summary>
        internal static IncentiveDto Default { get; private set; }

        public static JsonController<IncentiveJson> SetDefaultIncentive(Action<IncentiveJson> callback)
        {
            return new JsonController<IncentiveJson>(
                Url.Incentive("Default"),
                json =>
                {
                    // Default is overwritten on every successful reply, so a null incentive clears
                    // it; a failed request keeps the old value and calls nothing.
                    Default = json.incentive;
                    if (callback != null)
                    {
                        callback(json);
                    }
                },
                null,
                "generate_id", SaveData.GenerateId
            );
        }
    }
}

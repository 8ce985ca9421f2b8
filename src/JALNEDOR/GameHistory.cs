/*
 * Sends a coin-use record to the game history endpoint, tagged with the saved user ID, and returns
 * the controller of the request it has already started.
 */
using System;
using JALNEDOR.Json;

namespace JALNEDOR
{
    public static class GameHistory
    {
        /// <summary>
        /// コイン（ダイヤ）使用の履歴を送る
        /// </summary>
        public static JsonController<JsonBase> InsertDiamondUse(
            string itemName,
            int itemCount,
            int useDiamond,
            int haveDiamond,
            int getVolume,
            string memo,
            Action<JsonBase> success,
            Action failure)
        {
            // Fields go as name, value pairs; JsonController turns each value into text, and a
            // null memo becomes an empty field.
            return new JsonController<JsonBase>(
                Url.GameHistory("InsertDiamondUse"),
                success,
                failure,
                "generate_id", SaveData.GenerateId,
                "item_name", itemName,
                "item_count", itemCount,
                "use_diamond", useDiamond,
                "have_diamond", haveDiamond,
                "get_volume", getVolume,
                "memo", memo
            );
        }
    }
}

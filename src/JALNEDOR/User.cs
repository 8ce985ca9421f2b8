/*
 * Registers or logs in the user and keeps the ID returned by the server in player prefs under a
 * key of its own.
 */
using System;
using UnityEngine;
using JALNEDOR.Json;

namespace JALNEDOR
{
    public class User
    {
        // SaveData.GenerateIdとは別のキーで保持する
        const string GenerateIdKey = "JALNEDOR.User.GenerateIdKey";

        public string GenerateId
        {
            // Empty until Register succeeds, so a Login before that sends an empty ID.
            get { return PlayerPrefs.GetString(GenerateIdKey, string.Empty); }
            set { PlayerPrefs.SetString(GenerateIdKey, value); }
        }

        /// <summary>
        /// 新規登録、成功時はサーバーが作ったIDを保持する
        /// </summary>
        public JsonController<UserJson> Register(Action<UserJson> success, Action failure)
        {
            return new JsonController<UserJson>(
                Url.User("Register"),
                json =>
                {
                    // The ID is stored before success runs, so success already sees it; Register
                    // itself sends no fields.
                    GenerateId = json.user.generateId;
                    if (success != null)
                    {
                        success(json);
                    }
                },
                failure
            );
        }

        /// <summary>
        /// ログイン認証、サーバーが知らないIDは失敗
        /// </summary>
        public JsonController<UserJson> Login(Action<UserJson> success, Action failure)
        {
            return new JsonController<UserJson>(
                Url.User("Login"),
                success,
                failure,
                "generate_id", GenerateId
            );
        }
    }
}

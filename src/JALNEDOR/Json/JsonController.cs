/*
 * Posts name, value pairs as a form and turns the reply into a typed object. The constructor
 * starts the request at once, so creating a controller sends the request. Receive then sets Status
 * and calls success with the parsed object, or calls failure with no arguments.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

namespace JALNEDOR.Json
{
    /// <summary>
    /// 名前と値の組をフォームでPOSTし、レスポンスをTに変換してsuccessかfailureを呼ぶ
    /// </summary>
    public class JsonController<T> where T : JsonBase
    {
        const int TimeOutSeconds = 10;

        public JsonConnectionStatus Status { get; private set; }

        public JsonController(string url, Action<T> success, Action failure, params object[] nameValues)
        {
            WWWForm form = new WWWForm();
            // Items are read two at a time, and a trailing name with no value is dropped; for
            // example, five items send two fields.
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                form.AddField(nameValues[i].ToString(), nameValues[i + 1] == null ? string.Empty : nameValues[i + 1].ToString());
            }

            Status = JsonConnectionStatus.Connecting;
            UnityWebRequest request = UnityWebRequest.Post(url, form);
            request.timeout = TimeOutSeconds;
            // completedはフレーム中に呼ばれる
            request.SendWebRequest().completed += operation =>
            {
                Receive(request, success, failure);
                // Disposed only after Receive has read the text and the error.
                request.Dispose();
            };
        }

        void Receive(UnityWebRequest request, Action<T> success, Action failure)
        {
            T json = null;
            if (request.result != UnityWebRequest.Result.Success)
            {
                // A failed request counts as a timeout only when the error text matches exactly;
                // every other network or HTTP error becomes WWWError.
                Status = request.error == "Request timeout" ? JsonConnectionStatus.TimeOut : JsonConnectionStatus.WWWError;
            }
            else if (string.IsNullOrEmpty(request.downloadHandler.text))
            {
                Status = JsonConnectionStatus.JsonLack;
            }
            else
            {
                try
                {
                    json = JsonUtility.FromJson<T>(request.downloadHandler.text);
                }
                catch (Exception)
                {
                    json = null;
                }
                // A thrown exception or a null result both count as a deserialization failure.
                Status = json == null ? JsonConnectionStatus.JsonDeserializationFailure : JsonConnectionStatus.Success;
            }

            if (Status == JsonConnectionStatus.Success)
            {
                if (success != null)
                {
                    success(json);
                }
                return;
            }

            Debug.Log("<color=yellow>【通信】 " + Status + " : " + request.error + "</color>");
            if (failure != null)
            {
                failure();
            }
        }
    }
}

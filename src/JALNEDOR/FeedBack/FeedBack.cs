/*
 * Sends player feedback to the server. Send builds a JsonController aimed at the feedback Send URL
 * with four named fields, and the reply is read as FeedBackJson. FeedBackType supplies the type
 * code.
 */
using UnityEngine;
using JALNEDOR.Json;
using JALNEDOR;

namespace JALNEDOR.FeedBack {
  [System.Serializable]
  public class FeedBackJson : JsonBase {
    public int result;

    public FeedBackJson( int result ) {
      this.result = result;
    }

  }

  public static class FeedBackManager {
    public static JsonController<FeedBackJson> Send(
      string generate_id,
      int type,
      string comment,
      string app_ver,
			System.Action<FeedBackJson> success = null,
			System.Action failure = null
    ) {
      // Fields are passed as alternating name and value arguments. Both callbacks are optional and
      // default to null.
      return new JsonController<FeedBackJson>(
        Url.FeedBack( "Send" ),
        success,
        failure,
        "generate_id", generate_id,
        "type", type,
        "comment", comment,
        "app_ver", app_ver
      );
    }
  }
}

namespace JALNEDOR.FeedBack {
  public class FeedBack {
    /// <summary>
    /// HYOUKA is the first member, so its int value is 0.
    /// </summary>
    public enum FeedBackType {
      // 評価
      HYOUKA
    }
  }
}

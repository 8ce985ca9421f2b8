/*
 * Reads the cached default incentive, opens its link and reports when it has been claimed. The
 * taken flag keeps Judge false after Last for as long as this component exists.
 */
using UnityEngine;
using JALNEDOR.Json;

namespace JALNEDOR
{
    public class IncentiveController : MonoBehaviour
    {
        bool taken;

        public IncentiveDto IncentiveDto
        {
            get { return Incentive.Default; }
        }

        /// <summary>
        /// 未受取のインセンティブがあるか
        /// </summary>
        public bool Judge()
        {
            return IncentiveDto != null && !taken;
        }

        public void OpenUrl()
        {
            if (IncentiveDto != null)
            {
                Application.OpenURL(IncentiveDto.url);
            }
        }

        /// <summary>
        /// 受け取ったことをサーバーに伝える
        /// </summary>
        public void Last()
        {
            if (IncentiveDto == null)
            {
                return;
            }
            // Set before the request is sent, so Judge turns false even if the report fails; the
            // reply is ignored.
            taken = true;
            new JsonController<JsonBase>(
                Url.Incentive("Last"),
                null,
                null,
                "generate_id", SaveData.GenerateId,
                "incentive_id", IncentiveDto.id
            );
        }
    }
}

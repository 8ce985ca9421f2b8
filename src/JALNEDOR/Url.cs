using UnityEngine;

namespace JALNEDOR
{
    public class Url : ScriptableObject
    {
        [SerializeField]
        Environment _feedBack;
        [SerializeField]
        Environment _gameHistory;
        [SerializeField]
        Environment _tableTennis3DUser;

        [SerializeField]
        Environment _default;
        [SerializeField]
        Environment _account;
        [SerializeField]
        Environment _general;
        [SerializeField]
        Environment _incentive;
        [SerializeField]
        Environment _user;
        [SerializeField]
        Environment _referrer;
        [SerializeField]
        Environment _history;
        [SerializeField]
        Environment _present;
        [SerializeField]
        Environment _takeover;
        [SerializeField]
        Environment _purchase;
        [SerializeField]
        Purchase4 _purchase4;

        public static string FeedBack(string add)
        {
            return (string.IsNullOrEmpty(Url.Instance._feedBack.Url) ? Url.Instance._default.Url : Url.Instance._feedBack.Url) + "/FeedBack/" + add;
        }
        public static string GameHistory(string add)
        {
            return (string.IsNullOrEmpty(Url.Instance._gameHistory.Url) ? Url.Instance._default.Url : Url.Instance._gameHistory.Url) + "/GameHistory/" + add;
        }
        public static string TableTennis3DUser(string add)
        {
            return (string.IsNullOrEmpty(Url.Instance._tableTennis3DUser.Url) ? Url.Instance._default.Url : Url.Instance._tableTennis3DUser.Url) + "/TableTennis3DUser/" + add;
        }

        static Url _instance = null;
        public static Url Instance
        {
            get
            {
                if (Url._instance == null)
                {
                    Url._instance = Resources.Load<Url>("Url");
                }
                return Url._instance;
            }
        }
        public static string Account(string add)
        {
            return (string.IsNullOrEmpty(Url.Instance._account.Url) ? Url.Instance._default.Url : Url.Instance._account.Url) + "/Account/" + add;
        }
        public static string General(string add)
        {
            return (string.IsNullOrEmpty(Url.Instance._general.Url) ? Url.Instance._default.Url : Url.Instance._general.Url) + "/General/" + add;
        }
        public static string Incentive(string add)
        {
            return (string.IsNullOrEmpty(Url.Instance._incentive.Url) ? Url.Instance._default.Url : Url.Instance._incentive.Url) + "/Incentive/" + add;
        }
        public static string User(string add)
        {
            return (string.IsNullOrEmpty(Url.Instance._user.Url) ? Url.Instance._default.Url : Url.Instance._user.Url) + "/User/" + add;
        }
        public static string Referrer(string add)
        {
            return (string.IsNullOrEmpty(Url.Instance._referrer.Url) ? Url.Instance._default.Url : Url.Instance._referrer.Url) + "/Referrer/" + add;
        }
        public static string History(string add)
        {
            return (string.IsNullOrEmpty(Url.Instance._history.Url) ? Url.Instance._default.Url : Url.Instance._history.Url) + "/History/" + add;
        }
        public static string Present(string add)
        {
            return (string.IsNullOrEmpty(Url.Instance._present.Url) ? Url.Instance._default.Url : Url.Instance._present.Url) + "/Present/" + add;
        }
        public static string Takeover(string add)
        {
            return (string.IsNullOrEmpty(Url.Instance._takeover.Url) ? Url.Instance._default.Url : Url.Instance._takeover.Url) + "/Takeover/" + add;
        }
        public static string Purchase(string add)
        {
            return (string.IsNullOrEmpty(Url.Instance._purchase.Url) ? Url.Instance._default.Url : Url.Instance._purchase.Url) + "/Purchase/" + add;
        }
        public static string AndroidConsumable
        {
            get { return (string.IsNullOrEmpty(Url.Instance._purchase4.android.consumable) ? Url.Instance._default.Url : Url.Instance._purchase4.android.consumable) + "/AndroidConsumable/"; }
        }
        public static string AndroidSubscription
        {
            get { return (string.IsNullOrEmpty(Url.Instance._purchase4.android.subscription) ? Url.Instance._default.Url : Url.Instance._purchase4.android.subscription) + "/AndroidSubscription/"; }
        }
        public static string iOSConsumable
        {
            get { return (string.IsNullOrEmpty(Url.Instance._purchase4.iOS.consumable) ? Url.Instance._default.Url : Url.Instance._purchase4.iOS.consumable) + "/iOSConsumable/"; }
        }
        public static string iOSSubscription
        {
            get { return (string.IsNullOrEmpty(Url.Instance._purchase4.iOS.subscription) ? Url.Instance._default.Url : Url.Instance._purchase4.iOS.subscription) + "/iOSSubscription/"; }
        }

        [System.Serializable]
        public class Environment
        {
            public Platform _android;
            public Platform _ios;

            public string Url
            {
                get
                {
                    var platform = default(Platform);
#if UNITY_IOS
            platform = _ios;
#else
                    platform = _android;
#endif
                    return platform._testMode ? platform._testing : platform._production;
                }
            }

            [System.Serializable]
            public class Platform
            {
                public bool _testMode;
                [TextArea]
                public string _production;
                [TextArea]
                public string _testing;
            }
        }

        [System.Serializable]
        public class Purchase4
        {
            public Os android;
            public Os iOS;

            [System.Serializable]
            public class Os
            {
                public string consumable;
                public string subscription;
            }
        }
    }
}

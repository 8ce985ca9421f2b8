/*
 * Reply of register and login, with the ID nested under user.
 */
using System;
using JALNEDOR.Json;

namespace JALNEDOR
{
    [Serializable]
    public class UserJson : JsonBase
    {
        public UserData user;

        [Serializable]
        public class UserData
        {
            public string generateId;
        }
    }
}

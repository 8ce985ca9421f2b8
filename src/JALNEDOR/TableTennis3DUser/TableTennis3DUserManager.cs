/*
 * Builds a JsonController typed to TableTennis3DUserJson for the TableTennis3DUser "Send" URL. It
 * passes name and value pairs read from SaveData when Send is called. The int cast truncates
 * AllPlayTime, and both callbacks default to null.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using JALNEDOR.Json;
using JALNEDOR.TableTennis3DUser;

namespace JALNEDOR.TableTennis3DUser
{
	public static class TableTennis3DUserManager
    {
        public static JsonController<TableTennis3DUserJson> Send(
			Action<TableTennis3DUserJson> success = null,
			Action failure = null)
		{
			return new JsonController<TableTennis3DUserJson>(
				Url.TableTennis3DUser("Send"),
				success,
				failure,
                "generate_id", SaveData.GenerateId,
                "play_time", (int)SaveData.AllPlayTime,
                "ranking_count", SaveData.RankingPlayCount,
                "training_count", SaveData.TrainingPlayCount,
                "racket", SaveData.UseRacket,
                "login_count", SaveData.LogInCount
            );
		}
	}
}

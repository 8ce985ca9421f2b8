// The start: plays the engine host's part. It starts the game-server stand-in in-process, keeping
// its users beside the program so that a second run logs in, boots the
// Title scene, runs frames until the boot has finished, and quits. The log is printed as it goes.
using System;
using JALNEDOR.Ad;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static int Main()
        {
            using (GameServer.Server.Start(null, System.IO.Path.Combine(AppContext.BaseDirectory, "GameServerStore.json")))
            {
                TitleScene.Setup();
                Host.Boot();
                bool booted = Host.RunUntil(() =>
                    MainManager.RegisterEnd
                    && AdManager.AdStatus == AdStatus.Loaded
                    && SaveData.PlayerRacketParameterLoad() != null
                    && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == SceneList.Setting.ToString(), 600);
                // Lets the login and referrer answers arrive.
                Host.RunUntil(() => false, 30);
                Host.Quit();
                Console.WriteLine(booted
                    ? "Booted into " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + " as " + SaveData.GenerateId + ", racket " + RacketData.nameEng
                    : "The boot did not finish.");
                return booted ? 0 : 1;
            }
        }
    }
}

/*
 * Shows which side serves and how many serves remain. ServerLineChenge and ServeCountCheck switch
 * the player or enemy objects on. serveCount, set by ServeCountCheck and lowered by ServeHit,
 * decides how many icons of the serving side's array stay lit.
 */
using UnityEngine;

public class ScoreBoard : MonoBehaviour
{
    [SerializeField]
    private GameObject serverLinePlayer;
    [SerializeField]
    private GameObject serverLineEnemy;

    [SerializeField]
    private GameObject playerServeIconParent;
    [SerializeField]
    private GameObject enemyServeIconParent;
    [SerializeField]
    private GameObject[] playerServeIcons;
    [SerializeField]
    private GameObject[] enemyServeIcons;

    private int serveCount = 0;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void ServerLineChenge(bool serverIsPlayer)
    {
        ServeActiveChenge(serverLinePlayer, serverLineEnemy, serverIsPlayer);
    }

    public void ServeCountCheck(int serveNumber, bool serverIsPlayer)
    {
        // A serveNumber of 0 gives 1 (icons 0 and 1 lit), 1 gives 0 (icon 0 lit), and 2 or more
        // gives -1 after clamping (no icons lit).
        serveCount = 1 - serveNumber;

        ServeActiveChenge(playerServeIconParent, enemyServeIconParent, serverIsPlayer);
        IconsCheck(serverIsPlayer);
    }
    public void ServeHit(bool serverIsPlayer)
    {
        serveCount--;
        IconsCheck(serverIsPlayer);
    }
    void IconsCheck(bool serverIsPlayer)
    {
        GameObject[] icons = playerServeIcons;

        if (!serverIsPlayer)
        {
            icons = enemyServeIcons;
        }

        // Clamping keeps repeated ServeHit calls at -1, so every icon stays off.
        if(serveCount < 0)
        {
            serveCount = -1;
        }

        for(int i = 0; i < icons.Length; i++)
        {
            // Icon i is lit when i <= serveCount, so serveCount is the highest lit index, not the
            // number of lit icons.
            if (i <= serveCount)
            {
                icons[i].SetActive(true);
            }
            else
            {
                icons[i].SetActive(false);
            }
        }
    }

    private void ServeActiveChenge(GameObject playerObje, GameObject enemyObje,bool serverIsPlayer)
    {
        if (serverIsPlayer)
        {
            playerObje.SetActive(true);
            enemyObje.SetActive(false);
        }
        else
        {
            playerObje.SetActive(false);
            enemyObje.SetActive(true);
        }
    }
}

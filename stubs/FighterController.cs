// Stand-in for the fighter controller script, which is not among these files: it logs the
// commands that InputReader sends (Move and Cover1 come every frame, so they are logged when they
// change), and EndFight lets the host end the fight.
using UnityEngine;

public class FighterController : MonoBehaviour
{
    public GameObject results;

    Vector3 move;
    bool cover;

    void Move(Vector3 direction)
    {
        if (!direction.Equals(move))
            Debug.Log("Fighter: Move " + direction);
        move = direction;
    }

    void Regular1() => Debug.Log("Fighter: Regular1");
    void Regular2() => Debug.Log("Fighter: Regular2");
    void Upper1() => Debug.Log("Fighter: Upper1");
    void Upper2() => Debug.Log("Fighter: Upper2");

    void Cover1(bool on)
    {
        if (on != cover)
            Debug.Log("Fighter: Cover1 " + on);
        cover = on;
    }

    // Not the real controller's API: ends the fight with the player's life left (0 = lost).
    public void EndFight(int life)
    {
        PlayerPrefs.SetInt(Constants.PlayerPrefs.Winner, life > 0 ? 1 : 0);
        if (PlayerPrefs.GetInt("isSurvivalMode") == 1)
        {
            PlayerPrefs.SetInt("SurvivalLife", life);
            if (life > 0)
                PlayerPrefs.SetInt("TotalSurvival", PlayerPrefs.GetInt("TotalSurvival") + 1);
            if (PlayerPrefs.GetInt("TotalSurvival") > PlayerPrefs.GetInt("RecordSurvival"))
                PlayerPrefs.SetInt("RecordSurvival", PlayerPrefs.GetInt("TotalSurvival"));
        }
        results.SetActive(true);
    }
}

/*
 * Displays the stored survival record on this object's Text, or 0 when no record has been saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowSurvivalRecord : MonoBehaviour {

// Use this for initialization
void Start () {

    Text Record = this.gameObject.GetComponent<Text>();
    
    if(PlayerPrefs.HasKey("RecordSurvival"))
        Record.text = PlayerPrefs.GetInt("RecordSurvival").ToString();
    else
        Record.text = 0.ToString();
}
}

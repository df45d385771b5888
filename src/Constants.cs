/*
 * Gathers the key strings for Unity's PlayerPrefs under one nested class, so saved values are read
 * and written under the same names.
 */
using UnityEngine;

public class Constants
{

    public static class PlayerPrefs
    {
        public static string IA = "PP_IA";
        public static string Enviroment = "PP_Enviroment";
        public static string FightersUnlocked = "PP_FightersUnlocked";
        public static string CurrentFighter = "PP_CurrentFighter";
        public static string FirstTime = "PP_FirstTime";
        public static string Winner = "PP_Winner";
        /// <summary>
        /// The stored key text reads CurrentScene even though the field is CurrentMode.
        /// </summary>
        public static string CurrentMode = "PP_CurrentScene";
        public static string WonChampionship = "PP_WonChampionship";
    }
}

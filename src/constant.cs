/*
 * Keeps the score in PlayerPrefs under the Score key, read and written directly.
 */
using UnityEngine;

public class constant : MonoBehaviour
{
    public static constant instance;

    public int score
    {
        get { return PlayerPrefs.GetInt("Score"); }
        set { PlayerPrefs.SetInt("Score", value); }
    }
}

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// The project's own part of the camera's post-processing behaviour: the profile follows the
    /// level's time of day, as the skybox does.
    /// </summary>
    public partial class PostProcessingBehaviour
    {
        /// <summary>
        /// Takes levelBar's Level_background_effects entry by change_Skybox's rule: levelNo % 5 of 4
        /// gives 1 (evening), 0 gives 2 (night), anything else 0 (noon).
        /// </summary>
        public void Change_Background_Effect()
        {
            int LevelNo = PlayerPrefs.GetInt("levelNo");
            int effectNo = 0;
            if (LevelNo % 5 == 4)
            {
                effectNo = 1;
            }
            else if (LevelNo % 5 == 0)
            {
                effectNo = 2;
            }
            profile = FindObjectOfType<levelBar>().Level_background_effects[effectNo];
        }
    }
}

// Stand-in for Unity's post-processing stack (UnityEngine.PostProcessing): the camera's behaviour and
// the profiles it renders with; nothing is rendered. The project's own addition to the behaviour,
// Change_Background_Effect, is in src/.
namespace UnityEngine.PostProcessing
{
    public partial class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
    }

    public class PostProcessingProfile : Object { }
}

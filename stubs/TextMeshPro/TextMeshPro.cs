// Stand-in for TextMeshPro (TMPro): a text in the world; nothing is drawn, the text is kept.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : Behaviour
    {
        public string text = "";
    }
}

// Plain stand-in for TextMeshPro (TMPro), written for this project: only the members that src/ and
// the console host call.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : MonoBehaviour
    {
        public int value;
    }

    public class TMP_InputField : MonoBehaviour
    {
        public string text = "";
        public TMP_InputValidator inputValidator;
    }

    public abstract class TMP_InputValidator
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}

// Stand-in for UnityEngine.UI.Text: a UI label; each new text is shown as a printed line.
using System;

namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
    private string _text;

    public string text
    {
        get => _text;
        set
        {
            if (value != _text)
            {
                Console.WriteLine(value);
            }
            _text = value;
        }
    }
}

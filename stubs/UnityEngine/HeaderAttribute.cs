// Stand-in for UnityEngine.HeaderAttribute: an inspector heading.
namespace UnityEngine;

public class HeaderAttribute : System.Attribute
{
    public readonly string header;

    public HeaderAttribute(string header)
    {
        this.header = header;
    }
}

// Stand-in for TextMesh Pro (TMPro): the project only imports the namespace.
namespace TMPro
{
    class Namespace { }
}

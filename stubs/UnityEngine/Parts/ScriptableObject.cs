// Stand-in for Unity's ScriptableObject (base of data assets such as GUISkin): a plain Object; written from the callers in src and the other stand-ins.
namespace UnityEngine
{
    public class ScriptableObject : Object { }
}

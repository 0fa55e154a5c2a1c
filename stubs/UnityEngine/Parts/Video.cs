// Stand-in for Unity's UnityEngine.Video.VideoPlayer: src only names the type; written from the callers in src.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour { }
}

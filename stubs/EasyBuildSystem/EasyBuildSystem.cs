// Stand-in for Easy Build System (both API generations the game names: EasyBuildSystem.Features.Scripts.Core.* and the
// older EasyBuildSystem.Runtimes.* / EasyBuildSystem.Scripts.Buildings.*): plain types that store what is set. Written from the callers in src.
using UnityEngine;

namespace EasyBuildSystem.Features.Scripts.Core.Base.Builder.Enums
{
    public enum BuildMode { None, Placement }
}

namespace EasyBuildSystem.Features.Scripts.Core.Base.Piece
{
    public class PieceBehaviour : MonoBehaviour { }
}

namespace EasyBuildSystem.Features.Scripts.Core.Base.Piece.Enums
{
    public enum StateType { }
}

namespace EasyBuildSystem.Features.Scripts.Core.Base.Builder
{
    using EasyBuildSystem.Features.Scripts.Core.Base.Builder.Enums;
    using EasyBuildSystem.Features.Scripts.Core.Base.Piece;

    public class BuilderBehaviour : MonoBehaviour
    {
        public static BuilderBehaviour Instance;

        public BuildMode CurrentMode;
        public PieceBehaviour SelectedPrefab;
        public MonoBehaviour CurrentSocket; // the socket type is not shown by the callers (they only clear it)
        public MonoBehaviour LastSocket;
        public bool HasSocket;

        void Awake() { Instance = this; }

        public void SelectPrefab(PieceBehaviour prefab) { SelectedPrefab = prefab; }
        public void ChangeMode(BuildMode mode, bool force = false) { CurrentMode = mode; }
    }
}

namespace EasyBuildSystem.Features.Scripts.Core.Base.Storage
{
    public class BuildStorage : MonoBehaviour
    {
        public static BuildStorage Instance;

        void Awake() { Instance = this; }

        // The pieces are not saved by this stand-in (there is no building system behind it).
        public void SaveStorageFile() { }
    }
}

namespace EasyBuildSystem.Runtimes.Internal.Part.Saving
{
    public class PartSaveData { }
}

namespace EasyBuildSystem.Scripts.Buildings.Enums.Builder
{
    public enum BuildMode { }
}

namespace EasyBuildSystem.Scripts.Buildings.Internal.Part
{
    public class BasePart : MonoBehaviour
    {
        public int Id;
    }
}

namespace EasyBuildSystem.Scripts.Buildings.Internal.Socket
{
    public class BaseSocket : MonoBehaviour { }
}

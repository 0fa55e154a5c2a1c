// Part of the stand-ins (not an asset type): puts the statics of the vendor stand-ins back to their start, for EngineHost.Reset().
namespace UnityEngine
{
    internal static class VendorsReset
    {
        internal static void Reset()
        {
            DG.Tweening.DOTween.active.Clear();
            FBPP.config = null; FBPP.data.Clear();
            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance = null;
            EasyBuildSystem.Features.Scripts.Core.Base.Storage.BuildStorage.Instance = null;
            SpaceInvadersManager.Instance = null;
            GameLog.data = null; GameLog.messages.Clear();
        }
    }
}

// Stand-ins for the effect renderers (plain stand-ins, nothing is drawn here): each writes through
// Debug.LogFormat what it would draw.
using UnityEngine;

namespace BattleManager
{
    public class ExplosionManager : MonoBehaviour
    {
        public static ExplosionManager Instance;
        public bool EnableAudio;

        public static void ShowEffectByName(string name, Vector3 position) =>
            Debug.LogFormat("explosion {0} at {1}", name, position);

        private void Awake() => Instance = this;

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }
    }

    public static class DamageNumberManager
    {
        public static void Show(string prefabName, Transform target, string text) =>
            Debug.LogFormat("number {0} \"{1}\" on {2}", prefabName, text, target.gameObject.name);
    }

    public static class LightningManager
    {
        public static void CallLightning(string name, Vector3 from, Vector3 to) =>
            Debug.LogFormat("lightning {0} from {1} to {2}", name, from, to);
    }
}

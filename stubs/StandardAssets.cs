// Stand-in for Unity's Standard Assets and navigation (UnityStandardAssets...ThirdPerson,
// UnityEngine.AI): the AI character keeps the target that EndGame sets; no agent moves.
namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class AICharacterControl : UnityEngine.MonoBehaviour
    {
        public UnityEngine.Transform target;
    }
}

namespace UnityEngine.AI
{
    /// <summary>Holds the namespace that pacmangame names; nothing calls it.</summary>
    public class NavMeshAgent : Component { }
}

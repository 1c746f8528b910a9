// Stand-in for the reward-spin plug-in's screen handler; that screen is not in this game's scenes.
using UnityEngine;

namespace GM.Plugins.RewardSpin
{
    public class RewardSpinUIHandler : MonoBehaviour
    {
    }
}

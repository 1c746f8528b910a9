/*
 * Animator state behaviour with no overrides; it adds no logic.
 */
using UnityEngine;
public class OnSimpleAttackState : StateMachineBehaviour {

}

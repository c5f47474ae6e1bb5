/*
 * Empty state machine behaviour that adds no logic to its Animator state.
 */
using UnityEngine;

public class AniCheck : StateMachineBehaviour {
}

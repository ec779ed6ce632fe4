/*
 * Animator state behaviour that calls PlayAnim_1 on the CharacterSoundPlayer attached to tmp
 * whenever its state is entered.
 */
using UnityEngine;

public class PlayHii : StateMachineBehaviour
{
    public GameObject tmp;
   public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int LayerIndex)
    {
        tmp.GetComponent<CharacterSoundPlayer>().PlayAnim_1();
    }
}

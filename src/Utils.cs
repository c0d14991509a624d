/*
 * Small helpers: IsMobile always returns true, and AnimatorUtils holds coroutines that wait for
 * the length of the animator's current state, then deactivate the animator's object, optionally
 * activate another object, or set the show bool to false.
 */
using System.Collections;
using UnityEngine;

public static class Utils {
    public static bool IsMobile {
        get {
            return true;
        }
    }

    public class AnimatorUtils : MonoBehaviour{

        //make animator look like more real!
        public static IEnumerator WaitAnimationLenghtForDesactive(Animator anim, int layer = 0) {
            // The length is read once when the coroutine starts, so the wait fits the state that
            // is current then, not any state the animator moves to later.
            yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(layer).length);
            anim.gameObject.SetActive(false);
        }

        public static IEnumerator WaitAnimationLenghtForDesactive(Animator anim,GameObject g, int layer = 0)
        {
            yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(layer).length);
            anim.gameObject.SetActive(false);
            g.SetActive(true);
        }

        public static IEnumerator WaitAnimationLenghtForHide(Animator anim, int layer = 0) {
            yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(layer).length);
            // The animator must have a bool parameter named show.
            anim.SetBool("show", false);
        }
    }
}

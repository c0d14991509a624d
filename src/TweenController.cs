/*
 * Wraps DOTween scale and fade tweens that last SpeedTween seconds, activating objects before they
 * are shown and deactivating them once hidden.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TweenController : Singleton<TweenController> {

    public delegate void MyCallBack();

    public float SpeedTween = .5f;

    //change transform scale to tween Controller
    public void ScaleObj(GameObject g, float scale) {
        // The object is activated before growing, but deactivated only after a tween to zero
        // finishes, so it stays visible while it shrinks.
        if (scale != 0)
            g.SetActive(true);
        g.transform.DOScale(Vector3.one * scale, SpeedTween).OnComplete(() =>
        {
            if (scale == 0)
                g.SetActive(false);
        });
    }

    /// <summary>
    /// Change alpha
    /// </summary>
    /// <param name="img"></param>
    /// <param name="alpha"></param>
    /// <param name="call"></param>
    public void ChangeAlpha(Image img, float alpha = 1, MyCallBack call = null) {
        // Activates the image first so that a fade-in can be seen; the optional callback runs only
        // once the fade has finished.
        img.gameObject.SetActive(true);
        img.DOFade(alpha, SpeedTween).OnComplete(() =>
        {
            if (call != null)
                call();
        });
    }
}

// Stand-in for DOTween (DG.Tweening): each DO... shortcut sets its end value at once and returns a
// tween on which SetEase chains; DOKill has nothing left to stop or complete.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Linear, OutSine, OutCubic, OutBack }

    public enum RotateMode { Fast }

    public class Tweener
    {
        public Tweener SetEase(Ease ease) => this;

        public Tweener SetEase(Ease ease, float overshoot) => this;
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            t.localPosition = new Vector3(t.localPosition.x, endValue, t.localPosition.z);
            return new Tweener();
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            t.localPosition = new Vector3(endValue, t.localPosition.y, t.localPosition.z);
            return new Tweener();
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            t.localPosition = endValue;
            return new Tweener();
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            t.localScale = endValue;
            return new Tweener();
        }

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode)
        {
            t.eulerAngles = endValue;
            return new Tweener();
        }

        public static int DOKill(this Transform t, bool complete = false) => 0;

        public static Tweener DOFade(this Graphic g, float endValue, float duration)
        {
            g.color = new Color(g.color.r, g.color.g, g.color.b, endValue);
            return new Tweener();
        }
    }
}

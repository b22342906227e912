/*
 * Builds reusable DOTween sequences for UI motion, such as scale pulses, swings, slides and
 * fade-in flashes, on a given Transform or Image. Each method reads the target's current scale,
 * rotation or local position at call time and tweens relative to it. It returns the Sequence so
 * the caller can kill or chain it. Some methods first set the start scale or alpha directly, so
 * the first frame already shows the start pose. A loop count of -1 repeats endlessly.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class Anim
    {
        /// <summary>
        /// Pulses between 95% and 110% of the call-time scale. For example, origin 1 starts at
        /// 0.95, grows to 1.1, then returns to 0.95. One loop takes 2 × duration, and the delay
        /// runs before the first pass.
        /// </summary>
        public static Sequence PlayBreathEffect(Transform transform, float duration, float delay, int loop = -1)
        {
            Vector3 originScale = transform.localScale;
            Vector3 smallScale = originScale * 0.95f;
            transform.localScale = smallScale;
            return DOTween.Sequence()
                .Append(transform.DOScale(originScale * 1.1f, duration).SetEase(Ease.InOutSine))
                .Append(transform.DOScale(smallScale, duration).SetEase(Ease.InOutSine))
                .SetLoops(loop)
                .SetEase(Ease.Linear)
                .SetDelay(delay);
        }

        /// <summary>
        /// Squeezes to origin × s and back, each step 0.1 seconds. For example, s 1.2 on scale 1
        /// goes to 1.2, then 1.
        /// </summary>
        public static Sequence PlayJellyEffect(Transform transform, float s, float dur, int loop = -1)
        {
            Vector3 originScale = transform.localScale;
            return DOTween.Sequence()
                .Append(transform.DOScale(originScale * s, 0.1f))
                .Append(transform.DOScale(originScale, 0.1f))
                .SetEase(Ease.InOutBounce)
                .SetLoops(loop);
        }

        /// <summary>
        /// Pops to 1.1 and back to exactly one, whatever the current scale, once, with each half
        /// lasting dur.
        /// </summary>
        public static Sequence PlayShakeEffect(Transform transform, float dur)
        {
            Vector3 originScale = Vector3.one;
            return DOTween.Sequence()
                .Append(transform.DOScale(originScale * 1.1f, dur))
                .Append(transform.DOScale(originScale, dur))
                .SetEase(Ease.OutBack)
                .SetLoops(1);
        }

        /// <summary>
        /// Sways about z by adding degree to the current rotation, returning to the start angles,
        /// adding -degree, then returning again, for 4 × duration per loop.
        /// </summary>
        public static Sequence PlayRotateEffect(Transform transform, float degree, float duration, int loop = -1)
        {
            Quaternion originRotation = transform.localRotation;
            return DOTween.Sequence()
                .Append(transform.DOLocalRotate(new Vector3(0f, 0f, degree), duration, RotateMode.LocalAxisAdd))
                .Append(transform.DOLocalRotate(originRotation.eulerAngles, duration, RotateMode.Fast))
                .Append(transform.DOLocalRotate(new Vector3(0f, 0f, -degree), duration, RotateMode.LocalAxisAdd))
                .Append(transform.DOLocalRotate(originRotation.eulerAngles, duration, RotateMode.Fast))
                .SetLoops(loop);
        }

        public static Sequence PlayLargenEffect(Transform transform, float duration)
        {
            // Starts at zero scale and zero alpha, so the target must carry an Image component. A
            // separate fade toward 0.3 runs while the sequence grows to 1.3, and the sequence then
            // fades to 0.
            transform.localScale = Vector3.zero;
            Image image = transform.GetComponent<Image>();
            image.color = new Color(1f, 1f, 1f, 0f);
            image.DOFade(0.3f, duration);
            return DOTween.Sequence()
                .Append(transform.DOScale(Vector3.one * 1.3f, duration))
                .Append(image.DOFade(0f, duration))
                .SetEase(Ease.Linear)
                .SetLoops(1);
        }

        public static Sequence PlayMoveX(Transform transform, float endPos, float duration)
        {
            return DOTween.Sequence()
                .Append(transform.DOLocalMoveX(endPos, duration))
                .SetEase(Ease.Linear)
                .SetLoops(-1);
        }

        public static Sequence PlayMoveY(Transform transform, float endPos, float duration)
        {
            // Stops tweens targeting this transform so an earlier move does not keep driving it
            // during this one-shot slide.
            transform.DOKill();
            return DOTween.Sequence()
                .Append(transform.DOLocalMoveY(endPos, duration))
                .SetEase(Ease.Linear)
                .SetLoops(1);
        }

        public static Sequence PlayMoveUpDown(Transform transform, float range, float duration)
        {
            // Moves around the start y. For example, origin 0 with range 20 visits 20, 0, -20, 0,
            // with each leg lasting duration, forever.
            Vector3 originPos = transform.localPosition;
            return DOTween.Sequence()
                .Append(transform.DOLocalMoveY(originPos.y + range, duration))
                .Append(transform.DOLocalMoveY(originPos.y, duration))
                .Append(transform.DOLocalMoveY(originPos.y - range, duration))
                .Append(transform.DOLocalMoveY(originPos.y, duration))
                .SetEase(Ease.Linear)
                .SetLoops(-1);
        }

        public static Sequence PlayPingPongMoveX(Transform transform, float range, float duration)
        {
            Vector3 originPos = transform.localPosition;
            return DOTween.Sequence()
                .Append(transform.DOLocalMoveX(originPos.x + range, duration))
                .Append(transform.DOLocalMoveX(originPos.x, duration))
                .Append(transform.DOLocalMoveX(originPos.x - range, duration))
                .Append(transform.DOLocalMoveX(originPos.x, duration))
                .SetEase(Ease.Linear)
                .SetLoops(-1)
                .SetDelay(0.3f);
        }

        public static Sequence PlayShine(Image image, float dur, float delay, float scale)
        {
            // Resets to zero scale and full transparency, then grows to one while a separate tween
            // fades in, then fades out, repeating after the delay.
            image.gameObject.transform.localScale = Vector3.zero;
            image.color = new Color(1f, 1f, 1f, 0f);
            image.DOFade(1f, dur);
            return DOTween.Sequence()
                .Append(image.gameObject.transform.DOScale(Vector3.one, dur))
                .Append(image.DOFade(0f, dur))
                .SetEase(Ease.InOutQuad)
                .SetLoops(-1)
                .SetDelay(delay);
        }
    }
}

/*
 * Plays a star sparkle around a chest. CompleteGlow starts three star chains delayed by 0, half of
 * _duration and _duration, and can add a looping glow pulse. Every finished star moves the shared
 * index on and starts the next star at once, so the chains run until Stop kills the tweens.
 * _isGlow prevents a second start until Stop resets it.
 */
using System.Collections.Generic;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Quest
{
    public class ChestGlow : MonoBehaviour
    {
        public List<Image> Stars;
        private int _currentStar;
        public Image GlowEffect;
        private bool _isGlow;
        [SerializeField]
        private float _duration = 0.4f;

        private readonly CompositeDisposable _disposables = new CompositeDisposable();

        private void StarsAnimation(float delay)
        {
            // Alpha snaps to 0 before the fade-in below.
            Stars[_currentStar].DOFade(0, 0).SetUpdate(true).Play().SetDelay(delay);

            Stars[_currentStar].gameObject.SetActive(true);
            // Even indices turn +360 degrees and odd ones -360 degrees (360 - 720) over 10 s. The
            // rotation is killed when the fade ends.
            var rotateTween = Stars[_currentStar].transform.DORotate(new Vector3(0, 0, 360 - 720 * (_currentStar % 2)), 10, RotateMode.FastBeyond360)
                .SetEase(Ease.Linear)
                .SetUpdate(true)
                .Play();
            Stars[_currentStar].transform.DOScale(Vector3.one * 2, _duration * 2).SetUpdate(true).SetEase(Ease.Linear).Play().SetDelay(delay);
            // Fades in over _duration and back out (two Yoyo loops), so it lasts 2 × _duration and
            // matches the scale tween: 0.8 s with the default 0.4.
            Stars[_currentStar].DOFade(1, _duration).SetLoops(2, LoopType.Yoyo).SetUpdate(true).Play().SetDelay(delay).OnComplete(() =>
            {
                rotateTween.Kill();
                // All chains share _currentStar, so each completion moves the same index the other
                // chains use.
                _currentStar = (_currentStar + 1) % Stars.Count;
                Stars[_currentStar].gameObject.SetActive(false);
                StarsAnimation(0);
                Stars[_currentStar].transform.localScale = Vector3.one;
                Stars[_currentStar].transform.rotation = Quaternion.identity;
            });
        }

        public void CompleteGlow()
        {
            if (_isGlow)
            {
                return;
            }
            _isGlow = true;
            StarsAnimation(0);
            // The index is moved between starts so the three opening chains use consecutive stars,
            // wrapping when there are fewer than three. Stars must not be empty.
            _currentStar = (_currentStar + 1) % Stars.Count;
            StarsAnimation(_duration / 2);
            _currentStar = (_currentStar + 1) % Stars.Count;
            StarsAnimation(_duration);
            if (GlowEffect != null)
            {
                GlowEffect.transform.DOScale(Vector3.one * 1.12f, 1).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo).SetUpdate(true).Play();
            }
        }

        /// <summary>
        /// Every star starts hidden and fully transparent.
        /// </summary>
        private void Awake()
        {
            foreach (var star in Stars)
            {
                star.gameObject.SetActive(false);
                star.color = new Color(1, 1, 1, 0);
            }
        }

        /// <summary>
        /// DOKill on each Image stops its fades, and DOKill on each transform stops the scale and
        /// rotation. _currentStar is not reset, so the next CompleteGlow continues from the last
        /// star.
        /// </summary>
        public void Stop()
        {
            _isGlow = false;
            foreach (var star in Stars)
            {
                star.DOKill();
                star.transform.DOKill();
                star.gameObject.SetActive(false);
                star.transform.localScale = Vector3.one;
            }

            GlowEffect.transform.DOKill();

            _disposables.Clear();
        }

        private void Start()
        {

        }

        private void Update()
        {

        }
    }
}

/*
 * Spawns pooled particle effects by prefab name from GameObjectPoolMgr, adds a ParticleCtrller to
 * each and places it under this singleton, the gameplay effect root, a transform's parent or a UI
 * parent. InitEffectControl only stores the ResLoader passed in. When the pool returns null, most
 * Play methods return silently; PlayGetBigCoinsEffect still invokes its callback, and
 * PlayBingoEffect returns null. Positions are set in world space after parenting, except the coin
 * move and the UI effect, which use local coordinates.
 */
using UnityEngine;
using Ixberex;
using DG.Tweening;
using DoozyUI;

namespace SydaTia.Game
{
    public class EffectControl : TMonoSingleton<EffectControl>
    {
        
        private ResLoader m_Loader;
        
        public void InitEffectControl(ResLoader loader)
        {
            Log.i("InitEffectControl.");
            m_Loader = loader;
            Init();
        }

        private void Init()
        {
            
        }
        
        /// <summary>
        /// Clears leftover particles before reparenting and repositioning, so a reused system
        /// restarts empty at the new position.
        /// </summary>
        private void PlayParticleSystem(GameObject p, Vector3 position)
        {
            var particleSystem = p.GetComponent<ParticleSystem>();
            particleSystem.Clear();
            particleSystem.transform.SetParent(transform);
            particleSystem.transform.position = position;
            particleSystem.Play();
        }

        /// <summary>
        /// Returns -1 for a looping system and 0 when emission is disabled. Otherwise it returns
        /// start delay plus start lifetime, or, when the rate-over-distance multiplier is positive,
        /// start delay plus the larger of duration and lifetime. Example: delay 0.5, lifetime 2,
        /// duration 3 gives 2.5, or 3.5 with a positive distance rate.
        /// </summary>
        private float ParticleSystemLength(ParticleSystem ps)
        {
            float duration = 0;
            if (ps.emission.enabled)
            {
                if (ps.main.loop)
                    return -1;
                var length = 0f;
                if (ps.emission.rateOverDistanceMultiplier <= 0f)
                {
                    length = ps.main.startDelayMultiplier + ps.main.startLifetimeMultiplier;
                }
                else
                {
                    length = ps.main.startDelayMultiplier +
                             Mathf.Max(ps.main.duration, ps.main.startLifetimeMultiplier);
                }

                // duration starts at 0, so a non-positive length still yields 0.
                if (length > duration)
                    duration = length;
            }

            return duration;
        }

        public void PlayEff(Vector3 pos, string name)
        {
            GameObject g = TMonoSingleton<GameObjectPoolMgr>.S.Allocate(name);
            if (g == null)
            {
                return;
            }

            g.AddMissingComponent<ParticleCtrller>();

            // Parents under GameplayMgr's effect root rather than this object; the local scale is
            // left as the pooled object had it.
            g.transform.SetParent(TMonoSingleton<GameplayMgr>.S.trsRootEffect);
            g.transform.position = pos;
        }

        /// <summary>
        /// Both tweens wait 0.5 s and then run for duration, so with the default 0.5 the callback
        /// fires after about 1 s. The callback also runs immediately when the pool has no
        /// "Eff_DiamondBigGet" object.
        /// </summary>
        public void PlayGetBigCoinsEffect(Transform trs, Vector3 src, Vector3 des, System.Action callback = null, float duration = 0.5f)
        {
            GameObject effect = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("Eff_DiamondBigGet");
            if (effect == null)
            {
                if (callback != null)
                {
                    callback();
                }
                return;
            }

            // SetMaxTimeUseless here is paired with ResetMaxTimeUseful in the completion handler,
            // so the two calls bracket the tween.
            effect.AddMissingComponent<ParticleCtrller>().SetMaxTimeUseless();
            effect.transform.SetParent(trs.parent);
            effect.transform.position = src;
            effect.transform.localScale = Vector3.one;
            effect.transform.DOScale(Vector3.one * 0.5f, duration).SetDelay(0.5f);
            
            // des is a local position in trs.parent's space, while src was applied as a world
            // position.
            effect.transform.DOLocalMove(des, duration).SetDelay(0.5f).OnComplete(() =>
                {
                    if (callback != null)
                    {
                        callback();
                    }

                    // Runs after the caller's callback, so that callback sees the controller still
                    // in its SetMaxTimeUseless state.
                    effect.GetComponent<ParticleCtrller>().ResetMaxTimeUseful();
                }
            );
        }
        

        public void PlayHitEffect(Vector3 pos)
        {
            GameObject g = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("p_Correct");
            if (g == null)
            {
                return;
            }

            g.AddMissingComponent<ParticleCtrller>();

            g.transform.SetParent(transform);
            g.transform.position = pos;
            g.transform.localScale = Vector3.one;
        }

        public void PlayWordEffect(string word, Vector3 pos)
        {
            // Prefab name is built from the word, e.g. "good" allocates "p_eff_good".
            GameObject g = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("p_eff_" + word);
            if (g == null)
            {
                return;
            }

            g.AddMissingComponent<ParticleCtrller>();

            g.transform.SetParent(transform);
            // Lifts the effect 2 units up and 1.5 units toward -z, e.g. pos (1,0,0) becomes
            // (1,2,-1.5).
            g.transform.position = pos + Vector3.up * 2 +Vector3.back * 1.5f;
            g.transform.localScale = Vector3.one;
        }

        public ParticleCtrller PlayBingoEffect(Vector3 pos, string name = "p_boom", System.Action callback = null)
        {
            GameObject g = TMonoSingleton<GameObjectPoolMgr>.S.Allocate(name);
            if (g == null)
            {
                return null;
            }

            // Assigning overwrites any callback left on a reused pooled object; a null callback
            // clears it.
            g.AddMissingComponent<ParticleCtrller>().overCallback = callback;

            g.transform.SetParent(transform);
            g.transform.position = pos;
            g.transform.localScale = Vector3.one;

            return g.GetComponent<ParticleCtrller>();
        }

        public void PlaySplashEffect(Vector3 pos, string name)
        {
            GameObject g = TMonoSingleton<GameObjectPoolMgr>.S.Allocate(name);
            if (g == null)
            {
                return;
            }

            g.AddMissingComponent<ParticleCtrller>();

            g.transform.SetParent(transform);
            // Only x is taken from pos; y is fixed at -7 and z at 0.
            g.transform.position = new Vector3(pos.x, -7f, 0);
        }

        public void PlayUiEffect(string name, Transform parent, UIElement element, float scale = 50)
        {
            GameObject g = TMonoSingleton<GameObjectPoolMgr>.S.Allocate(name);
            if (g == null)
            {
                return;
            }
            // Moves the spawned object to the UI layer before parenting it under the UI transform.
            g.SetAllLayer((int)GameLayer.UI);

            g.AddMissingComponent<ParticleCtrller>();

            g.transform.SetParent(parent);
            g.transform.localPosition = Vector3.zero;
            // Particle prefabs are scaled up for UI space; the default 50 turns scale 1 into 50.
            g.transform.localScale = Vector3.one * scale;

            // The UIEffect is tied to the given UIElement and renders on the "UI" sorting layer at
            // order 50.
            var uiEffect = g.AddMissingComponent<UIEffect>();
            uiEffect.targetUIElement = element;
            uiEffect.RegisterToUIManager();
            uiEffect.useCustomOrderInLayer = true;
            uiEffect.useCustomSortingLayerName = true;
            uiEffect.customSortingLayerName = "UI";
            uiEffect.customOrderInLayer = 50;
            


            // Plays the system explicitly after the UI sorting settings are applied.
            g.GetComponent<ParticleSystem>().Play();
        }
    }
}

/*
 * A repeating countdown that calls the overridable Create about every m_BaseTime units, with up to
 * 5% random variation. Tick does nothing until Init has run, and the constructor runs it.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class TimeCreater
    {
        float m_BaseTime = 0;
        float m_CalcTimer = 0;

        bool isInit = false;

        public TimeCreater(float time)
        {
            Init(time);
        }

        public void Init(float time)
        {
            m_BaseTime = time;
            Reset();

            isInit = true;
        }

        /// <summary>
        /// 计时刷新，并且重置计时
        /// </summary>
        public void Tick(float dt)
        {
            if (!isInit)
            {
                return;
            }
            // A timer at zero or below never counts down, so a base time of 0 stops it.
            if(m_CalcTimer > 0)
            {
                m_CalcTimer -= dt;
                if (m_CalcTimer <= 0)
                {
                    Reset();
                    Create();
                }
            }
        }

        public void Reset()
        {
            // For example, a base of 10 gives 9.5 to 10.5.
            m_CalcTimer = m_BaseTime + RandomHelper.Range(-m_BaseTime * 0.05f, m_BaseTime * 0.05f);
        }

        public void ResetCreateTime(float time)
        {
            // The new base only takes effect at the next Reset.
            m_BaseTime = time;
        }

        public void Alloe()
        {
            // Makes Create fire once Tick has passed 0.1 more.
            m_CalcTimer = 0.1f;
        }

        public virtual void Create()
        {

        }


    }
}

/*
 * Keeps the level configurations that a background reader thread fills in. ReadAll and
 * ReadHundreds each start a LevelReadsThreadWork over a range of level indexes, then poll it once
 * per frame. While polling they update readProgress from its counter, and when it finishes they
 * clear isLoading and invoke the callback. AddConf is called from the reader thread, so it and
 * SortConfs take a lock on the shared list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ixberex;
using UnityEngine;


namespace SydaTia.Game
{
    public class LevelConfMgr:TSingleton<LevelConfMgr>
    {
        /// <summary>
        /// Entries are appended in the order the reader produces them; SortConfs orders them by id.
        /// </summary>
        private List<LevelConf> m_LevelConfs = new List<LevelConf>();

        public List<LevelConf> levelConfs
        {
            get { return m_LevelConfs; }
        }

        private float m_ReadProgress;
        public float readProgress => m_ReadProgress;

        private bool m_IsLoading;
        public bool isLoading => m_IsLoading;

        /// <summary>
        /// 加载全部关卡
        /// </summary>
        public IEnumerator ReadAll(Action onLoadFinish)
        {
            m_IsLoading = true;
            LevelReadsThreadWork readWork = new LevelReadsThreadWork(0,Define.MAX_LEVEL_COUNT);
            readWork.Start();
            while (!readWork.isDone)
            {
                // readCounter is an absolute level index, not a count of files read in this run,
                // so for ReadAll the ratio goes from 0 towards 1.
                m_ReadProgress = readWork.readCounter * 1.0f / readWork.readEndCount * 1.0f;
                yield return 0;
            }
            m_IsLoading = false;
            onLoadFinish?.Invoke();
            yield return 0;
        }
        
        /// <summary>
        /// 加载百位数关卡
        /// </summary>
        public IEnumerator ReadHundreds(Action onLoadFinish,int start,int count = 500 )
        {
            m_IsLoading = true;
            // The reader caps start + count at Define.MAX_LEVEL_COUNT, so a batch near the end
            // reads fewer than count files.
            LevelReadsThreadWork readWork = new LevelReadsThreadWork(start, start + count);
            readWork.Start();
            while (!readWork.isDone)
            {
                // The ratio uses absolute indexes, so with start 100 and count 10 it begins at
                // 100/110 ≈ 0.91 and reaches 1 at index 110.
                m_ReadProgress = readWork.readCounter * 1.0f / readWork.readEndCount * 1.0f;
                yield return 0;
            }
            m_IsLoading = false;
            onLoadFinish?.Invoke();
            yield return 0;
        }

        /// <summary>
        /// 添加关卡
        /// </summary>
        public void AddConf(int id, string confTxt)
        {
            // The lock is needed because this runs on the reader thread while the main thread may
            // be sorting the same list.
            lock (m_LevelConfs)
            {
                m_LevelConfs.Add(new LevelConf(id, confTxt));
            }
        }

        /// <summary>
        /// 对关卡进行排序
        /// </summary>
        public void SortConfs()
        {
            lock (m_LevelConfs)
            {
                if (m_LevelConfs.Count > 0)
                {
                    m_LevelConfs.Sort((a, b) =>
                    {
                        return a.id.CompareTo(b.id);
                    });
                }
            }
        }
    }
}

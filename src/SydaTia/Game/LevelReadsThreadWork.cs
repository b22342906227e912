/*
 * Reads numbered, encrypted level files on a separate thread. For each index from start up to the
 * capped end, it reads levels/{index+1}.txt, converts the bytes to Base64, decrypts the result and
 * adds it to LevelConfMgr under the zero-based index. Coroutines watch its progress through
 * readCounter and watch for completion through isDone.
 */
using System.Threading;
using Ixberex;

namespace SydaTia.Game
{ 
    public class LevelReadsThreadWork
    {
        private Thread m_Thread;

        private int m_ReadCounter;
        public int readCounter => m_ReadCounter;

        private int m_ReadEndCount;
        public int readEndCount => m_ReadEndCount;

        public bool isDone;
        private string m_LoadPath;

        public LevelReadsThreadWork(int start, int end)
        {
            this.isDone = false;
            m_ReadCounter = start;
            // The end is capped so the reader never asks for a level number beyond
            // Define.MAX_LEVEL_COUNT.
            m_ReadEndCount = end > Define.MAX_LEVEL_COUNT ? Define.MAX_LEVEL_COUNT : end;
        }

        /// <summary>
        /// 启动读取线程
        /// </summary>
        public void Start()
        {
            m_Thread = new Thread(Work);
            m_Thread.Start();
        }

        private void Work()
        {
            while (m_ReadCounter < m_ReadEndCount)
            {
                try
                {
                    // File names are one-based while stored ids are zero-based: id 0 comes from
                    // 1.txt.
                    byte[] bytes = TSingleton<FileMgr>.S.ReadSync($"levels/{m_ReadCounter + 1}.txt");
                    string levelStr = EncryptUtil.UnAesStr_EPHU(System.Convert.ToBase64String(bytes), "LEVEL_DECRYPT_KEY", null);
                    TSingleton<LevelConfMgr>.S.AddConf(m_ReadCounter, levelStr);
                    // The counter only advances after a successful add, so it always equals the
                    // next index to read.
                    m_ReadCounter++;
                }
                catch (System.Exception e)
                {
                    Log.e(e.ToString());
                    // Any failure ends the run and sets isDone, so the waiting coroutine still
                    // finishes with the levels read so far; the rest of the range is skipped.
                    this.isDone = true;
                    return;
                }
            }
            this.isDone = true;
        }
    }
}

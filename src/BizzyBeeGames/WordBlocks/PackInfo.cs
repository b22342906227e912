/*
 * Holds one pack's fixed block of LEVEL_COUNT level slots.
 */
namespace BizzyBeeGames.WordBlocks
{
    /// <summary>
    /// 一组关卡: 第n组(从0起)放第n*LEVEL_COUNT+1到(n+1)*LEVEL_COUNT关, 没读到的关为null.
    /// </summary>
    public class PackInfo
    {
        public const int LEVEL_COUNT = 100;

        /// <summary>
        /// Slot i holds level n*LEVEL_COUNT+i+1 of pack n.
        /// </summary>
        public LevelData[] levelDatas = new LevelData[LEVEL_COUNT];
    }
}

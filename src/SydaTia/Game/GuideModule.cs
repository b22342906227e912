using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// Module-新手引导. 游戏没有引导配置, 引导步骤(命令和触发器)不在启动时创建.
    /// </summary>
    public class GuideModule : AbstractModule
    {
    }
}

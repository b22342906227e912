using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// 启动步骤之一. 游戏代码里没有要它初始化的数据, 初始化无事可做.
    /// </summary>
    public class SignSystem : TSingleton<SignSystem>
    {
        public void InitSignSystem()
        {
        }
    }
}

using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// 颜色配置. 游戏代码没有读取的颜色项, 初始化无事可做.
    /// </summary>
    public class ColorModule : TSingleton<ColorModule>
    {
        public void Init()
        {
        }
    }
}

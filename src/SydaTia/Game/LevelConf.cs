/*
 * Plain pair of an int id and a string conf, set by the constructor.
 */
namespace SydaTia.Game
{
    public class LevelConf
    {
        public int id;
        public string conf;
        
        public LevelConf(int id, string conf)
        {
            this.id = id;
            this.conf = conf;
        }
    }
}

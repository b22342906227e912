/*
 * Builds the startup sequence by appending five step nodes: environment setup, table loading,
 * level config loading, module initialisation and login.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class StartProcessModule : AbstractStartProcess
    {
        protected override void InitExecuteContainer()
        {
            Append(new InitEnvironmentNode());
            Append(new LoadTableNode());
            Append(new LoadLevelNode());
            Append(new InitModuleNode());
            Append(new LoginNode());

        }
    }
}

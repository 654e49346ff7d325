/*
 * Console command strings to start and stop the agent, both prefixed FAP::.
 */
namespace Agent.Constants
{
  public  static class FapAgentConsoleMsg
    {
        public const string START_AGENT = "FAP::START";
        public const string STOP_AGENT = "FAP::STOP";
    }
}

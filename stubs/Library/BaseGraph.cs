// Stand-in for the maker's framework (Library): the graph plug-in base class and its loader (by exact path in the install folder).
using System;
using System.Windows.Forms;

namespace Library
{
    public abstract class BaseGraph
    {
        public string VNum = "";
        public string Comment = "";
        public string RPath = "";

        public abstract void DoGraph(Packet DataPerson, Packet DataIn, Packet DataOut, Packet DataOption, Graph TheGraph);
    }

    public static class BaseGraphLoad
    {
        // Loads <RPath><GraphName>.dll, creates the BaseGraph it holds and lets it fill TheGraph.
        public static void Invoke(string RPath, string GraphName, Packet DataPerson, Packet DataIn, Packet DataOut, Packet DataOption, Graph TheGraph)
        {
            PlugIn.Create<BaseGraph>(RPath + GraphName + ".dll").DoGraph(DataPerson, DataIn, DataOut, DataOption, TheGraph);
        }

        // The graph web service: not reachable here (the dialog uses it only when ProxyMode is Service).
        public static void Service(Form Parent, ProxySetup Proxy, string ServiceURL, int ServiceTimeout, string ServiceGate, string ServiceKey, string GraphName, Packet DataPerson, Packet DataIn, Packet DataOut, Packet DataOption, Graph TheGraph)
        {
            throw new NotSupportedException("The graph web service is not available: graph \"" + GraphName + "\" can only be drawn by the installed plug-in");
        }
    }
}

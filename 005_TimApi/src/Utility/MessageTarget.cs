/*
 * Receives MessageHandler deliveries; both names only feed its trace logging.
 */
namespace SOLVEFEN.TimApi.Utility {
    public interface MessageTarget {
        bool OnMessage(Message msg);
        string GetClassName();
        string GetStateName();
    }
}

/*
 * Byte codes for the state of a client's request to the server. Because they are const, callers
 * compile the values in, so changing one means rebuilding every user.
 */
namespace Common
{
    public class RequestWaitingStatus
    {
        //status to show that the server didn't do what it was supposed to for some reason other
        //than the ones specified below, such as a database error or the thread died
        public const byte GENERAL_ERROR = 0;

        //client is not connected to server
        public const byte NOT_CONNECTED = 1;

        //client is connected to server and has sent it a request
        public const byte REQUESTED = 2;

        public const byte HEATBEAT_SUCCESSFUL = 3;

        public const byte COURIER_SERVER_DOWN = 4;
    }
}
